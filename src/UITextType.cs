/// <summary>
/// Integer ids of specific UI text entries, spread sparsely from 9 to 119.
/// </summary>
public static class UITextType
{
    public const int PurchasedWitch = 9;

    public const int PurchasedAssassin = 10;

    public const int AlreadyWitch = 14;

    public const int AlreadyAssassin = 15;

    public const int NeedGold = 34;

    public const int MaxLevel = 35;

    public const int LevelLimit = 36;

    public const int HeroFirst = 37;

    public const int AlreadyRecruit = 69;

    public const int RecruitedUnit = 70;

    /// <summary>
    /// The ids jump from 70 to 100 and skip again later, so they are chosen ids, not a full range.
    /// </summary>
    public const int Scout = 100;

    public const int LevelUp = 104;

    public const int OpenBlanove = 105;

    public const int OpenHakron = 106;

    /// <summary>
    /// The summoner entries take the consecutive ids 115 to 119.
    /// </summary>
    public const int PurchasedSummoner = 115;

    public const int AlreadySummoner = 116;

    public const int Summoner = 117;

    public const int ScoutSummoner = 118;

    public const int SummonerDescription = 119;
}
