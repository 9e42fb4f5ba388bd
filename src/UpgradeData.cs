using System.Collections.Generic;

/// <summary>
/// A unit upgrade line (ConstUnitUpgradeType: sword, bow, magic, discount) with its texts and
/// level rows from 0 (no upgrade) up.
/// </summary>
public class UpgradeData
{
	private int m_number;
	private string m_nameCN;
	private string m_nameTW;
	private string m_nameEN;
	private string m_descriptionCN;
	private string m_descriptionTW;
	private string m_descriptionEN;
	private Dictionary<int, UpgradeLevelData> m_levelDataTbl = new Dictionary<int, UpgradeLevelData>();

	public UpgradeData(int number, string nameCN, string nameTW, string nameEN,
	                   string descriptionCN, string descriptionTW, string descriptionEN)
	{
		m_number = number;
		m_nameCN = nameCN;
		m_nameTW = nameTW;
		m_nameEN = nameEN;
		m_descriptionCN = descriptionCN;
		m_descriptionTW = descriptionTW;
		m_descriptionEN = descriptionEN;
	}

	public int Number { get { return m_number; } }

	public string Name
	{
		get { return DataManager.SelectText(m_nameCN, m_nameTW, m_nameEN); }
	}

	public string Description
	{
		get { return DataManager.SelectText(m_descriptionCN, m_descriptionTW, m_descriptionEN); }
	}

	public void AddLevelData(UpgradeLevelData levelData)
	{
		m_levelDataTbl[levelData.Level] = levelData;
	}

	/// <summary>
	/// Null for a level the line does not have.
	/// </summary>
	public UpgradeLevelData GetLevelData(int level)
	{
		UpgradeLevelData levelData;
		m_levelDataTbl.TryGetValue(level, out levelData);
		return levelData;
	}
}
