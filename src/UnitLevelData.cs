/// <summary>
/// A unit's stats at one level. Price is what the level costs (soul for normal units, mana for
/// heroes; the level-1 price less the summon discount bought for the unit), SellPrice what selling
/// gives back, ClassChangeAvantage the discount a unit of this level gives when it changes class.
/// </summary>
public class UnitLevelData
{
	private int m_level;
	private float m_attackPower;
	private float m_attackRange;
	private float m_attackSpeed;
	private int m_price;
	private int m_sellPrice;
	private int m_classChangeAvantage;
	private UnitData m_unitData;

	public UnitLevelData(int level, float attackPower, float attackRange, float attackSpeed,
	                     int price, int sellPrice, int classChangeAvantage)
	{
		m_level = level;
		m_attackPower = attackPower;
		m_attackRange = attackRange;
		m_attackSpeed = attackSpeed;
		m_price = price;
		m_sellPrice = sellPrice;
		m_classChangeAvantage = classChangeAvantage;
	}

	public int Level { get { return m_level; } }

	public float AttackPower { get { return m_attackPower; } }

	public float AttackRange { get { return m_attackRange; } }

	/// <summary>
	/// Seconds between two attacks.
	/// </summary>
	public float AttackSpeed { get { return m_attackSpeed; } }

	public int Price
	{
		//	소환(레벨 1) 비용: 업그레이드 메뉴에서 산 소환 할인(업그레이드 4)만큼 낮다
		get { return m_level == 1 ? m_price - DataManager.Instance.GetUpgradeData(4).GetLevelData(m_unitData.DiscountLevel).DiscountPrice : m_price; }
	}

	public int SellPrice { get { return m_sellPrice; } }

	public int ClassChangeAvantage { get { return m_classChangeAvantage; } }

	public UnitData UnitData { set { m_unitData = value; } }
}
