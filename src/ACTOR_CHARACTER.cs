/// <summary>
/// The speaking characters. The numbers name their voice clips in the Sounds bundle
/// ("&lt;number&gt;_1", "&lt;number&gt;_S1", ...), so the bundle and this enum agree.
/// </summary>
public enum ACTOR_CHARACTER
{
	SOLDIER = 1,
	LANCE,
	SAMURAI,
	ARCHER,
	MAGE,
	SUPPORT,
	SHARPSHOOTER,
	MARKER,
	PALADIN,
	KNIGHT,
	CLERIC,
	WIZARD,
	SAGE,
	SORCERER,
	MAGICIAN,
	ASSASSIN,
	WITCH,
	DEFENDER,
	SUMMONER
}
