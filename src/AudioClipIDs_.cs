/// <summary>
/// String keys for audio clips, each the prefix "ac@" plus a number; code matches them by exact
/// string. Because they are const, their values are copied into calling code at compile time, so
/// changing one means rebuilding every user.
/// </summary>
public static class AudioClipIDs_
{
    /// <summary>
    /// BGM_1 to BGM_3 take the first three numbers, 0 to 2.
    /// </summary>
    public const string BGM_1 = "ac@0";

    public const string BGM_2 = "ac@1";

    public const string BGM_3 = "ac@2";

    public const string Attack_Archer = "ac@3";

    public const string Attack_Assassin = "ac@4";

    public const string Attack_Lancer = "ac@5";

    public const string Attack_Mage = "ac@6";

    public const string Attack_Magician = "ac@7";

    public const string Attack_marker = "ac@8";

    public const string Attack_SharpShooter = "ac@9";

    public const string Attack_Soldier = "ac@10";

    public const string Attack_Warrior = "ac@11";

    public const string Attack_Wizard = "ac@12";

    public const string Attacked_Soldier = "ac@13";

    public const string Attacked_Archer = "ac@14";

    public const string Attacked_Mage = "ac@15";

    public const string Attacked_Magician = "ac@16";

    public const string Attacked_Wizard = "ac@17";

    public const string Gate_Attacked = "ac@18";

    public const string Result = "ac@19";

    public const string StageClear = "ac@20";

    public const string StageFail = "ac@21";

    public const string UnitLevelUP = "ac@22";

    public const string Assassin_Skill_1 = "ac@23";

    public const string Assassin_Skill_2 = "ac@24";

    /// <summary>
    /// The numbers jump from 24 to 29 here, so the keys are not a dense sequence. Never derive a
    /// key from a member's position in this class.
    /// </summary>
    public const string Defender_Skill_1 = "ac@29";

    public const string Defender_Skill_2 = "ac@30";

    public const string Witch_Skill_1 = "ac@35";

    public const string Witch_Skill_2 = "ac@36";

    public const string Skill_Intro = "ac@37";

    public const string BGM_ETC = "ac@38";

    /// <summary>
    /// Number 39 is skipped between BGM_ETC and Buff_Effect.
    /// </summary>
    public const string Buff_Effect = "ac@40";

    public const string Title = "ac@41";

    public const string Capsule_Cure = "ac@42";

    public const string Capsule_Fire = "ac@43";

    public const string Capsule_Ice = "ac@44";

    public const string Capsule_Install = "ac@45";

    public const string Capsule_Mana = "ac@46";

    public const string Capsule_Poison = "ac@47";

    public const string Capsule_Shock = "ac@48";

    public const string Capsule_Soul = "ac@49";

    public const string Capsule_Stone = "ac@50";

    /// <summary>
    /// BGM_4 is 51, after the capsule keys, not next to BGM_1 to BGM_3.
    /// </summary>
    public const string BGM_4 = "ac@51";

    public const string Summoner_Skill_1 = "ac@52";

    public const string Summoner_Skill_2 = "ac@53";
}
