/// <summary>
/// Integer codes 0 to 18 for event talk units, NONE being 0. Each value in that range is used
/// exactly once.
/// </summary>
public static class EventTalkUnit_
{
    public const int NONE = 0;

    public const int Soldier = 1;

    public const int Archer = 2;

    public const int Magician = 3;

    public const int Defender = 4;

    public const int Witch = 5;

    public const int Assassin = 6;

    /// <summary>
    /// These codes are not UnitType_ codes: Witch is 5 here but 17 there, so the two tables must
    /// not be mixed.
    /// </summary>
    public const int ENT = 7;

    public const int IFRIT = 8;

    public const int Lichking = 9;

    public const int NPC = 10;

    public const int DUALSHOOTER = 11;

    public const int SAGE = 12;

    public const int SORCERER = 13;

    public const int SWORDMASTER = 14;

    public const int WIZARD =15;

    public const int MAGE = 16;

    public const int Summoner = 17; 

    public const int Frieze = 18 ;
}
