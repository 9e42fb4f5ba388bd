/// <summary>
/// Integer upgrade type codes 1 to 4: Sword, Bow, Magic, Discount.
/// </summary>
public static class ConstUnitUpgradeType
{
    public const int Sword = 1;
    public const int Bow = 2;
    public const int Magic = 3;
    public const int Discount = 4;
}
