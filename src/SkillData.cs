using System.Collections.Generic;

/// <summary>
/// A skill with its texts and level rows; Description holds {0}.. for the values of a level.
/// </summary>
public class SkillData
{
	private int m_number;
	private string m_nameCN;
	private string m_nameTW;
	private string m_nameEN;
	private string m_descriptionCN;
	private string m_descriptionTW;
	private string m_descriptionEN;
	private Dictionary<int, SkillLevelData> m_levelDataTbl = new Dictionary<int, SkillLevelData>();

	public SkillData(int number, string nameCN, string nameTW, string nameEN,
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

	public void AddLevelData(SkillLevelData levelData)
	{
		m_levelDataTbl[levelData.Level] = levelData;
	}

	/// <summary>
	/// Null for a level the skill does not have.
	/// </summary>
	public SkillLevelData GetLevelData(int level)
	{
		SkillLevelData levelData;
		m_levelDataTbl.TryGetValue(level, out levelData);
		return levelData;
	}
}
