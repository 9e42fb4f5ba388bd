/// <summary>
/// Integer shop purchase kinds: Gold 0, Money 1, SSEN 2.
/// </summary>
public static class ShopItemBuyKind_
{
    public const int Gold = 0;

    public const int Money = 1;

    public const int SSEN = 2;
}
