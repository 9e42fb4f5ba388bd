/// <summary>
/// Integer numbers of specific items that code refers to directly, such as heroes, themes, boosters
/// and level-up items.
/// </summary>
public static class ItemNumber
{
    public const int GoldBooster = 29;

    public const int Witch = 32;

    public const int Assassin = 33;

    public const int MidasHands = 43;

    public const int SwordMaster = 65;

    public const int LanceMaster = 66;

    public const int WildShooter = 67;

    public const int Sniper = 68;

    public const int Sorcerer = 69;

    public const int Sage = 70;

    public const int Summoner = 71;

    public const int Ssen9 = 73;
    public const int Ssen5 = 74;
    public const int Ssen10 = 75;

    public const int OpenTheme2 = 76;
    public const int OpenTheme3 = 77;
    /// <summary>
    /// OpenTheme4 is 999, far outside the 29 to 78 range of the others, so never assume these item
    /// numbers form a contiguous block.
    /// </summary>
    public const int OpenTheme4 = 999;

    public const int LevelUp = 78;
}
