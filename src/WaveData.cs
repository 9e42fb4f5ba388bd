/// <summary>
/// One wave of a stage: which monster comes, how many, and the seconds between two of them.
/// </summary>
public class WaveData
{
	private int m_stageNo;
	private int m_waveNo;
	private int m_monsterNo;
	private int m_monsterQty;
	private float m_interval;

	public WaveData(int stageNo, int waveNo, int monsterNo, int monsterQty, float interval)
	{
		m_stageNo = stageNo;
		m_waveNo = waveNo;
		m_monsterNo = monsterNo;
		m_monsterQty = monsterQty;
		m_interval = interval;
	}

	public int StageNo
	{
		get { return m_stageNo; }
	}

	public int WaveNo
	{
		get { return m_waveNo; }
	}

	public int MonsterNo
	{
		get { return m_monsterNo; }
	}

	public int MonsterQty
	{
		get { return m_monsterQty; }
	}

	public float Interval
	{
		get { return m_interval; }
	}
}
