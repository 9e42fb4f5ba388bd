/// <summary>
/// Integer unit type codes: 1 to 20 for most units, plus four values above 1000.
/// </summary>
public static class UnitType_
{
    public const int Soldier = 1;

    public const int Lancer = 2;

    public const int LanceMaster=3;
    
    public const int Warroir = 4;
    
    public const int SwordMaster = 5;

    public const int Archer = 6;

    public const int Marker = 7;

    public const int Sniper = 8;

    public const int DualShooter = 9;

    public const int WildShooter = 10;
    
    public const int Mage = 11;

    public const int Wizard = 12;

    public const int Sage = 13;

    public const int Magician = 14;

    public const int Sorcerer = 15;

    public const int Defender = 16;

    public const int Witch = 17;

    public const int Summoner = 18;

    public const int Hunter = 19;

    /// <summary>
    /// ArcherHero repeats Hunter's value of 19. The two names compare equal, and a switch cannot
    /// list both as case labels.
    /// </summary>
    public const int ArcherHero = 19 ;

    public const int Assassin = 20;

    /// <summary>
    /// These four codes lie above 1000 and are not in ascending order: Lichking 1022 comes before
    /// Ent 1013.
    /// </summary>
    public const int Lichking = 1022;

    public const int Ent = 1013;

    public const int Ifrit = 1016;

    public const int Frieze = 1019;
}
