/// <summary>
/// Integer item type codes 1 to 9, each used once, with no code for zero.
/// </summary>
public static class ItemType_
{
    public const int Ring = 1;

    public const int Necklace = 2;

    public const int Earring = 3;

    public const int Capsule = 4;

    public const int EnchantStone = 5;

    public const int SSEN = 6;

    public const int HeroBuy = 7;

    public const int Gold = 8;

    public const int Etc = 9;
}
