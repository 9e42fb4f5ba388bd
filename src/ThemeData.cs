/// <summary>
/// A theme (world) of the story: its number, name and the run of stages it holds.
/// </summary>
public class ThemeData
{
	private int m_themeNum;
	private int m_startStage;
	private int m_stageQty;
	private string m_nameCN;
	private string m_nameTW;
	private string m_nameEN;

	public ThemeData(int themeNum, int startStage, int stageQty, string nameCN, string nameTW, string nameEN)
	{
		m_themeNum = themeNum;
		m_startStage = startStage;
		m_stageQty = stageQty;
		m_nameCN = nameCN;
		m_nameTW = nameTW;
		m_nameEN = nameEN;
	}

	public int ThemeNum
	{
		get { return m_themeNum; }
	}

	/// <summary>
	/// First stage number of the theme; the theme holds StartStage to StartStage + StageQty - 1.
	/// </summary>
	public int StartStage
	{
		get { return m_startStage; }
	}

	public int StageQty
	{
		get { return m_stageQty; }
	}

	public string Name
	{
		get { return DataManager.SelectText(m_nameCN, m_nameTW, m_nameEN); }
	}
}
