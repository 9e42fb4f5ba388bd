/// <summary>
/// One level of a unit upgrade line: the percent bonuses it gives (AttackRange as a percent of the
/// base range, 0 for none), the soul discount of the discount line, and its gold price.
/// </summary>
public class UpgradeLevelData
{
	private int m_level;
	private float m_attackPower;
	private float m_attackSpeed;
	private float m_attackRange;
	private int m_discountPrice;
	private int m_price;

	public UpgradeLevelData(int level, float attackPower, float attackSpeed, float attackRange,
	                        int discountPrice, int price)
	{
		m_level = level;
		m_attackPower = attackPower;
		m_attackSpeed = attackSpeed;
		m_attackRange = attackRange;
		m_discountPrice = discountPrice;
		m_price = price;
	}

	public int Level { get { return m_level; } }

	public float AttackPower { get { return m_attackPower; } }

	public float AttackSpeed { get { return m_attackSpeed; } }

	public float AttackRange { get { return m_attackRange; } }

	public int DiscountPrice { get { return m_discountPrice; } }

	public int Price { get { return m_price; } }
}
