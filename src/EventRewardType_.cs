/// <summary>
/// Integer codes for event reward types, with NONE as 0. The values are not contiguous, so they
/// cannot serve as array indices.
/// </summary>
public static class EventRewardType_
{
    public const int NONE = 0;

    public const int TAKE_SOUL_300= 1;

    /// <summary>
    /// The codes jump from 1 to 4, so 2 and 3 are not defined here.
    /// </summary>
    public const int HERO_SPECIAL_SKILL_UNLOCK = 4;

    public const int THEME2_UNLOCK = 5;

    public const int NEW_HERO_1_UNLOCK = 6;

    public const int ENCHANT_STONE_1 = 7;

    public const int ENCHANT_STONE_2 = 8;

    public const int THEME3_UNLOCK = 9;

    public const int NEW_HERO_2_UNLOCK = 10;

    public const int ENCHANT_STONE_3 = 11;

    public const int TAKE_GOLD_3000 = 12;

    public const int HARD_MODE_UNLOCK = 13;

    /// <summary>
    /// A second gap: 14 to 17 are not defined, and from here 18 to 30 run without a break.
    /// </summary>
    public const int WARRIOR_UNLOCK = 18;
    public const int DUALSHOOTER_UNLOCK = 19;
    public const int MAGICIAN_UNLOCK = 20;
    public const int LANCER_UNLOCK = 21;
    public const int MARKER_UNLOCK = 22;
    public const int WIZARD_UNLOCK = 23;
    public const int SWORDMASTER_UNLOCK = 24;
    public const int WILDSHOOTER_UNLOCK = 25;
    public const int SORCERER_UNLOCK = 26;
    public const int LANCEMASTER_UNLOCK = 27;
    public const int SNIPER_UNLOCK = 28;
    public const int SAGE_UNLOCK = 29;
    /// <summary>
    /// THEME4_UNLOCK is 30, after the unit unlocks, while THEME2 and THEME3 are 5 and 9.
    /// </summary>
    public const int THEME4_UNLOCK = 30;
}
