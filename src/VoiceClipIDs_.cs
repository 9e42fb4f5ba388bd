/// <summary>
/// String keys for voice clips, each "vc@" plus a number. The numbers run from 0 to 90 with none
/// skipped, mostly in groups of three per unit. Being const, the values are built into callers, so
/// a change needs every user recompiled.
/// </summary>
public static class VoiceClipIDs_
{
    /// <summary>
    /// Each unit has three consecutive keys, _1 to _3. The nth key is the group's first number plus
    /// n minus 1, so Soldier_3 is 0 + 2 = 2.
    /// </summary>
    public const string Soldier_1 = "vc@0";

    public const string Soldier_2 = "vc@1";

    public const string Soldier_3 = "vc@2";

    /// <summary>
    /// The groups are not ordered like UnitType_. Warrior follows Soldier here, while UnitType_
    /// puts Lancer second, so a unit code cannot be turned into a key by arithmetic.
    /// </summary>
    public const string Warrior_1 = "vc@3";

    public const string Warrior_2 = "vc@4";

    public const string Warrior_3 = "vc@5";

    public const string Swordmaster_1 = "vc@6";

    public const string Swordmaster_2 = "vc@7";

    public const string Swordmaster_3 = "vc@8";

    public const string Lancer_1 = "vc@9";

    public const string Lancer_2 = "vc@10";

    public const string Lancer_3 = "vc@11";

    public const string Lancemaster_1 = "vc@12";

    public const string Lancemaster_2 = "vc@13";

    public const string Lancemaster_3 = "vc@14";

    public const string Archer_1 = "vc@15";

    public const string Archer_2 = "vc@16";

    public const string Archer_3 = "vc@17";

    public const string Sharpshooter_1 = "vc@18";

    public const string Sharpshooter_2 = "vc@19";

    public const string Sharpshooter_3 = "vc@20";

    public const string Wildshooter_1 = "vc@21";

    public const string Wildshooter_2 = "vc@22";

    public const string Wildshooter_3 = "vc@23";

    public const string Marker_1 = "vc@24";

    public const string Marker_2 = "vc@25";

    public const string Marker_3 = "vc@26";

    public const string Sniper_1 = "vc@27";

    public const string Sniper_2 = "vc@28";

    public const string Sniper_3 = "vc@29";

    public const string Mage_1 = "vc@30";

    public const string Mage_2 = "vc@31";

    public const string Mage_3 = "vc@32";

    public const string Magician_1 = "vc@33";

    public const string Magician_2 = "vc@34";

    public const string Magician_3 = "vc@35";

    public const string Sorcerer_1 = "vc@36";

    public const string Sorcerer_2 = "vc@37";

    public const string Sorcerer_3 = "vc@38";

    public const string Wizard_1 = "vc@39";

    public const string Wizard_2 = "vc@40";

    public const string Wizard_3 = "vc@41";

    public const string Sage_1 = "vc@42";

    public const string Sage_2 = "vc@43";

    public const string Sage_3 = "vc@44";

    public const string Defender_1 = "vc@45";

    public const string Defender_2 = "vc@46";

    public const string Defender_3 = "vc@47";

    /// <summary>
    /// Defender, Witch, Assassin and Summoner each have a second block of three skill keys right
    /// after their regular three. For Defender, 45 to 47 are followed by 48 to 50.
    /// </summary>
    public const string Defender_Skill_1 = "vc@48";
    
    public const string Defender_Skill_2 = "vc@49";

    public const string Defender_Skill_3 = "vc@50";

    public const string Witch_1 = "vc@51";

    public const string Witch_2 = "vc@52";

    public const string Witch_3 = "vc@53";

    public const string Witch_Skill_1 = "vc@54";

    public const string Witch_Skill_2 = "vc@55";

    public const string Witch_Skill_3 = "vc@56";

    public const string Assassin_1 = "vc@57";

    public const string Assassin_2 = "vc@58";

    public const string Assassin_3 = "vc@59";

    public const string Assassin_Skill_1 = "vc@60";

    public const string Assassin_Skill_2 = "vc@61";
    
    public const string Assassin_Skill_3 = "vc@62";

    /// <summary>
    /// The shop NPC keys break the groups of three. ShopNpc has sixteen keys, 63 to 78, and
    /// ShopNpc_L has six, 79 to 84.
    /// </summary>
    public const string ShopNpc_1 = "vc@63";

    public const string ShopNpc_2 = "vc@64";

    public const string ShopNpc_3 = "vc@65";

    public const string ShopNpc_4 = "vc@66";

    public const string ShopNpc_5 = "vc@67";

    public const string ShopNpc_6 = "vc@68";

    public const string ShopNpc_7 = "vc@69";
    public const string ShopNpc_8 = "vc@70";
    public const string ShopNpc_9 = "vc@71";
    public const string ShopNpc_10 = "vc@72";
    public const string ShopNpc_11 = "vc@73";
    public const string ShopNpc_12 = "vc@74";
    public const string ShopNpc_13 = "vc@75";
    public const string ShopNpc_14 = "vc@76";
    public const string ShopNpc_15 = "vc@77";
    public const string ShopNpc_16 = "vc@78";

    public const string ShopNpc_L_1 = "vc@79";  
    public const string ShopNpc_L_2 = "vc@80";
    public const string ShopNpc_L_3 = "vc@81";
    public const string ShopNpc_L_4 = "vc@82";
    public const string ShopNpc_L_5 = "vc@83";
    public const string ShopNpc_L_6 = "vc@84";

    /// <summary>
    /// Summoner uses 85 to 87, then its skill keys 88 to 90, ending the sequence.
    /// </summary>
    public const string Summoner_1 = "vc@85";

    public const string Summoner_2 = "vc@86";

    public const string Summoner_3 = "vc@87";

    public const string Summoner_Skill_1 = "vc@88";

    public const string Summoner_Skill_2 = "vc@89";

    public const string Summoner_Skill_3 = "vc@90";
}
