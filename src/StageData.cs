/// <summary>
/// A stage: its theme and type (ConstStageType: 1 normal, 2 boss).
/// </summary>
public class StageData
{
	private int m_number;
	private int m_themeNo;
	private int m_type;

	public StageData(int number, int themeNo, int type)
	{
		m_number = number;
		m_themeNo = themeNo;
		m_type = type;
	}

	public int Number
	{
		get { return m_number; }
	}

	public int ThemeNo
	{
		get { return m_themeNo; }
	}

	public int Type
	{
		get { return m_type; }
	}

	/// <summary>
	/// Name of the stage's theme in the current language.
	/// </summary>
	public string ThemeName
	{
		get { return DataManager.Instance.GetThemeData(m_themeNo).Name; }
	}
}
