/// <summary>
/// A skill at one level. Value1 to Value4 mean what the skill's code makes of them (e.g. the
/// critical rate, or attack percent, cool time, mana and range); Price is the gold the level costs.
/// </summary>
public class SkillLevelData
{
	private int m_level;
	private float m_value1;
	private float m_value2;
	private float m_value3;
	private float m_value4;
	private int m_price;

	public SkillLevelData(int level, float value1, float value2, float value3, float value4, int price)
	{
		m_level = level;
		m_value1 = value1;
		m_value2 = value2;
		m_value3 = value3;
		m_value4 = value4;
		m_price = price;
	}

	public int Level { get { return m_level; } }

	public float Value1 { get { return m_value1; } }

	public float Value2 { get { return m_value2; } }

	public float Value3 { get { return m_value3; } }

	public float Value4 { get { return m_value4; } }

	public int Price { get { return m_price; } }
}
