/// <summary>
/// A monster's stats as Monster takes them (MonsterType_ type, resistances as percent of damage
/// taken, drops) and the name of its prefab under Resources/Monsters.
/// </summary>
public class MonsterData
{
	private int m_number;
	/// <summary>
	/// StageManager.OnMonsterKilled treats the MonsterType_.Box type as a treasure box that pays a
	/// box reward.
	/// </summary>
	private int m_type;
	private int m_level;
	/// <summary>
	/// SpawnMonster sets both MaxHp and CurrentHp from this, so every monster starts at full
	/// health.
	/// </summary>
	private float m_hp;
	private float m_moveSpeed;
	private int m_resistShortPhysical;
	private int m_resistLongPhysical;
	private int m_resistMagic;
	private int m_dropSoul;
	private int m_dropMana;
	/// <summary>
	/// MonsterManager.SpawnMonster uses this as the object's name and, after "Monsters/", as the
	/// resource path, so a prefab of this name must exist there.
	/// </summary>
	private string m_resourceName;
	private string m_nameCN;
	private string m_nameTW;
	private string m_nameEN;

	/// <summary>
	/// Values are stored as given, with no checks, and no member changes them afterwards.
	/// </summary>
	public MonsterData(int number, int type, int level, float hp, float moveSpeed,
	                   int resistShortPhysical, int resistLongPhysical, int resistMagic,
	                   int dropSoul, int dropMana, string resourceName,
	                   string nameCN, string nameTW, string nameEN)
	{
		m_number = number;
		m_type = type;
		m_level = level;
		m_hp = hp;
		m_moveSpeed = moveSpeed;
		m_resistShortPhysical = resistShortPhysical;
		m_resistLongPhysical = resistLongPhysical;
		m_resistMagic = resistMagic;
		m_dropSoul = dropSoul;
		m_dropMana = dropMana;
		m_resourceName = resourceName;
		m_nameCN = nameCN;
		m_nameTW = nameTW;
		m_nameEN = nameEN;
	}

	public int Number { get { return m_number; } }

	public int Type { get { return m_type; } }

	public int Level { get { return m_level; } }

	public float Hp { get { return m_hp; } }

	public float MoveSpeed { get { return m_moveSpeed; } }

	public int ResistShortPhysical { get { return m_resistShortPhysical; } }

	public int ResistLongPhysical { get { return m_resistLongPhysical; } }

	public int ResistMagic { get { return m_resistMagic; } }

	public int DropSoul { get { return m_dropSoul; } }

	public int DropMana { get { return m_dropMana; } }

	public string ResourceName { get { return m_resourceName; } }

	/// <summary>
	/// DataManager.SelectText chooses the text on each read rather than storing one, so the record
	/// keeps all three languages.
	/// </summary>
	public string Name
	{
		get { return DataManager.SelectText(m_nameCN, m_nameTW, m_nameEN); }
	}
}
