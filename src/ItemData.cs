/// <summary>
/// An item: its ItemType_, use type (ConstItemUseType: 1 kept in the bag, 2 used at once), option
/// types (ItemOptionType_), the SSEN a sold piece gives back, its texts and its level rows.
/// Description may hold {0}/{1} for the option values of the shown rank.
/// </summary>
public class ItemData : LeveledData<ItemLevelData>
{
	private int m_itemType;
	private int m_useType;
	private int[] m_optionTypes;
	private int m_sellPrice;

	public ItemData(int number, int itemType, int useType, int[] optionTypes, int sellPrice,
	                string nameCN, string nameTW, string nameEN,
	                string descriptionCN, string descriptionTW, string descriptionEN)
		: base(number, nameCN, nameTW, nameEN, descriptionCN, descriptionTW, descriptionEN)
	{
		m_itemType = itemType;
		m_useType = useType;
		m_optionTypes = optionTypes;
		m_sellPrice = sellPrice;
	}

	public int ItemType { get { return m_itemType; } }

	public int UseType { get { return m_useType; } }

	public int[] OptionTypes { get { return m_optionTypes; } }

	public int SellPrice { get { return m_sellPrice; } }

	protected override int LevelOf(ItemLevelData levelData) { return levelData.Level; }
}
