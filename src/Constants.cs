/// <summary>
/// Shared numeric limits for upgrades, item upgrades and inventory size.
/// </summary>
public static class Constants
{
    public const int MaxUpgradeLimit = 30;
    public const int MaxUpgradeLimitItem = 40;
    public const int MaxInventoryLimit = 40;
}
