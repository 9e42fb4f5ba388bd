/// <summary>
/// Unit type numbers (the values of UnitType_) and the attack effect numbers that
/// Monster.ApplyAttackDamage reads (EFFECT_UNIT_COMMON_ATTACKn = n).
/// </summary>
public static class Constant
{
	public const int SOLDIER = UnitType_.Soldier;
	public const int LANCER = UnitType_.Lancer;
	public const int LANCEMASTER = UnitType_.LanceMaster;
	public const int WARRIOR = UnitType_.Warroir;
	public const int SWORDMASTER = UnitType_.SwordMaster;
	public const int ARCHER = UnitType_.Archer;
	public const int MARKER = UnitType_.Marker;
	public const int SNIPER = UnitType_.Sniper;
	public const int DUALSHOOTER = UnitType_.DualShooter;
	public const int WILDSHOOTER = UnitType_.WildShooter;
	public const int MAGE = UnitType_.Mage;
	public const int WIZARD = UnitType_.Wizard;
	public const int SAGE = UnitType_.Sage;
	public const int MAGICIAN = UnitType_.Magician;
	public const int SORCERER = UnitType_.Sorcerer;
	public const int DEFENDER = UnitType_.Defender;
	public const int WITCH = UnitType_.Witch;
	public const int SUMMONER = UnitType_.Summoner;
	public const int ASSASSIN = UnitType_.Assassin;

	/// <summary>
	/// The bow hero, which UnitType_ names Hunter/ArcherHero (19); no other unit uses 19.
	/// </summary>
	public const int SAMSON = 19;

	public const int EFFECT_UNIT_COMMON_ATTACK1 = 1;
	public const int EFFECT_UNIT_COMMON_ATTACK2 = 2;
	public const int EFFECT_UNIT_COMMON_ATTACK3 = 3;
	public const int EFFECT_UNIT_COMMON_ATTACK6 = 6;
	public const int EFFECT_UNIT_COMMON_ATTACK7 = 7;
	public const int EFFECT_UNIT_COMMON_ATTACK8 = 8;
	public const int EFFECT_UNIT_COMMON_ATTACK9 = 9;
}
