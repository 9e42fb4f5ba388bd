using System.Collections.Generic;

/// <summary>
/// A unit type (UnitType_ number) with its level rows, and the player's upgrades of it: upgrade,
/// discount and skill levels and, for heroes, the equipped items (slot 0 earring, 1 necklace,
/// 2 ring). The upgrade part is saved in the UnitData save file.
/// </summary>
public class UnitData
{
	private int m_number;
	private int m_kind;
	private int m_attackType;
	private int m_attackAttribute;
	private string m_nameCN;
	private string m_nameTW;
	private string m_nameEN;
	private Dictionary<int, UnitLevelData> m_levelDataTbl = new Dictionary<int, UnitLevelData>();

	private int m_upgradeLevel;
	private int m_discountLevel;
	private int m_skill1Level;
	private int m_skill2Level;
	private int m_skill3Level;
	private int m_startSkillLevel;
	private Dictionary<int, InventoryItem> m_equipSlot = new Dictionary<int, InventoryItem>();

	/// <summary>
	/// skillLevel is the level every skill of the unit starts at.
	/// </summary>
	public UnitData(int number, int kind, int attackType, int attackAttribute, int skillLevel,
	                string nameCN, string nameTW, string nameEN)
	{
		m_number = number;
		m_kind = kind;
		m_attackType = attackType;
		m_attackAttribute = attackAttribute;
		m_skill1Level = skillLevel;
		m_skill2Level = skillLevel;
		m_skill3Level = skillLevel;
		m_startSkillLevel = skillLevel;
		m_nameCN = nameCN;
		m_nameTW = nameTW;
		m_nameEN = nameEN;
	}

	public int Number { get { return m_number; } }

	/// <summary>
	/// UnitKind_: 1 normal, 2 hero.
	/// </summary>
	public int Kind { get { return m_kind; } }

	/// <summary>
	/// UnitAttackType_ (1 sword, 2 bow, 3 magic); it also picks the upgrade line.
	/// </summary>
	public int AttackType { get { return m_attackType; } }

	/// <summary>
	/// UnitAttackEffectType_ of the unit's attacks.
	/// </summary>
	public int AttackAttribute { get { return m_attackAttribute; } }

	public string Name
	{
		get { return DataManager.SelectText(m_nameCN, m_nameTW, m_nameEN); }
	}

	public string NameEN { get { return m_nameEN; } }

	public int UpgradeLevel
	{
		get { return m_upgradeLevel; }
		set { m_upgradeLevel = value; }
	}

	public int DiscountLevel
	{
		get { return m_discountLevel; }
		set { m_discountLevel = value; }
	}

	public int Skill1Level
	{
		get { return m_skill1Level; }
		set { m_skill1Level = value; }
	}

	public int Skill2Level
	{
		get { return m_skill2Level; }
		set { m_skill2Level = value; }
	}

	public int Skill3Level
	{
		get { return m_skill3Level; }
		set { m_skill3Level = value; }
	}

	public Dictionary<int, InventoryItem> EquipSlot
	{
		get { return m_equipSlot; }
	}

	/// <summary>
	/// Levels bought: upgrade and discount levels plus the skill levels above the start level.
	/// </summary>
	public int UpgradeCount
	{
		get { return m_upgradeLevel + m_discountLevel + m_skill1Level + m_skill2Level + m_skill3Level - 3 * m_startSkillLevel; }
	}

	public void AddUpgradeLevel() { m_upgradeLevel++; }

	public void AddDiscountLevel() { m_discountLevel++; }

	public void AddSkill1Level() { m_skill1Level++; }

	public void AddSkill2Level() { m_skill2Level++; }

	public void AddLevelData(UnitLevelData levelData)
	{
		levelData.UnitData = this;
		m_levelDataTbl[levelData.Level] = levelData;
	}

	/// <summary>
	/// Null for a level the unit does not have.
	/// </summary>
	public UnitLevelData GetLevelData(int level)
	{
		UnitLevelData levelData;
		m_levelDataTbl.TryGetValue(level, out levelData);
		return levelData;
	}
}
