/// <summary>
/// Float z values per draw layer, falling one unit at a time from BG at 0 to EFFECT at -8.
/// </summary>
public static class LayerZOrder
{
    public const float BG = 0;

    public const float LOAD = -1;

    public const float OB1 = -2;

    public const float OB2 = -3;

    public const float SETTING = -4;

    public const float ITEM = -5;

    public const float UNIT = -6;

    public const float OB3 = -7;

    public const float EFFECT = -8;
}
