/// <summary>
/// Integer item use type codes: Inventory is 1, Instant is 2.
/// </summary>
public static class ConstItemUseType
{
    public const int Inventory = 1;
    public const int Instant = 2;
}
