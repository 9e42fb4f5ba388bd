/// <summary>
/// An item's option values at one upgrade rank, in the order of the item's OptionTypes.
/// </summary>
public class ItemLevelData
{
	private int m_level;
	private float[] m_optionValues;

	public ItemLevelData(int level, float[] optionValues)
	{
		m_level = level;
		m_optionValues = optionValues;
	}

	public int Level { get { return m_level; } }

	public float[] OptionValues { get { return m_optionValues; } }
}
