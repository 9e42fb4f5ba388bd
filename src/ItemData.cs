using System.Collections.Generic;

/// <summary>
/// An item: its ItemType_, use type (ConstItemUseType: 1 kept in the bag, 2 used at once), option
/// types (ItemOptionType_), the SSEN a sold piece gives back, its texts and its level rows.
/// Description may hold {0}/{1} for the option values of the shown rank.
/// </summary>
public class ItemData
{
	private int m_number;
	private int m_itemType;
	private int m_useType;
	private int[] m_optionTypes;
	private int m_sellPrice;
	private string m_nameCN;
	private string m_nameTW;
	private string m_nameEN;
	private string m_descriptionCN;
	private string m_descriptionTW;
	private string m_descriptionEN;
	private Dictionary<int, ItemLevelData> m_levelDataTbl = new Dictionary<int, ItemLevelData>();

	public ItemData(int number, int itemType, int useType, int[] optionTypes, int sellPrice,
	                string nameCN, string nameTW, string nameEN,
	                string descriptionCN, string descriptionTW, string descriptionEN)
	{
		m_number = number;
		m_itemType = itemType;
		m_useType = useType;
		m_optionTypes = optionTypes;
		m_sellPrice = sellPrice;
		m_nameCN = nameCN;
		m_nameTW = nameTW;
		m_nameEN = nameEN;
		m_descriptionCN = descriptionCN;
		m_descriptionTW = descriptionTW;
		m_descriptionEN = descriptionEN;
	}

	public int Number { get { return m_number; } }

	public int ItemType { get { return m_itemType; } }

	public int UseType { get { return m_useType; } }

	public int[] OptionTypes { get { return m_optionTypes; } }

	public int SellPrice { get { return m_sellPrice; } }

	public string Name
	{
		get { return DataManager.SelectText(m_nameCN, m_nameTW, m_nameEN); }
	}

	public string Description
	{
		get { return DataManager.SelectText(m_descriptionCN, m_descriptionTW, m_descriptionEN); }
	}

	public void AddLevelData(ItemLevelData levelData)
	{
		m_levelDataTbl[levelData.Level] = levelData;
	}

	/// <summary>
	/// Null for a rank the item does not have.
	/// </summary>
	public ItemLevelData GetLevelData(int level)
	{
		ItemLevelData levelData;
		m_levelDataTbl.TryGetValue(level, out levelData);
		return levelData;
	}
}
