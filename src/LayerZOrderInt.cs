/// <summary>
/// Integer order values per layer, rising in steps of 10000 from BG at 0 to EFFECT at 80000, in the
/// same order as LayerZOrder.
/// </summary>
public static class LayerZOrderInt
{
    public const int BG = 0;

    public const int LOAD = 10000;

    public const int OB1 = 20000;

    public const int OB2 = 30000;

    public const int SETTING = 40000;

    public const int ITEM = 50000;

    public const int UNIT = 60000;

    public const int OB3 = 70000;

    public const int EFFECT = 80000;
}
