using System.Collections.Generic;

/// <summary>
/// A numbered record with its name and description in the three languages and its level rows:
/// the base of SkillData, UpgradeData and ItemData.
/// </summary>
public abstract class LeveledData<TLevel> where TLevel : class
{
	private int m_number;
	private string m_nameCN;
	private string m_nameTW;
	private string m_nameEN;
	private string m_descriptionCN;
	private string m_descriptionTW;
	private string m_descriptionEN;
	private Dictionary<int, TLevel> m_levelDataTbl = new Dictionary<int, TLevel>();

	protected LeveledData(int number, string nameCN, string nameTW, string nameEN,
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

	protected abstract int LevelOf(TLevel levelData);

	public void AddLevelData(TLevel levelData)
	{
		m_levelDataTbl[LevelOf(levelData)] = levelData;
	}

	/// <summary>
	/// Null for a level the record does not have.
	/// </summary>
	public TLevel GetLevelData(int level)
	{
		TLevel levelData;
		m_levelDataTbl.TryGetValue(level, out levelData);
		return levelData;
	}
}
