/// <summary>
/// Best record of one stage in one game mode: lives left, play time in seconds and score.
/// </summary>
public class StageScore
{
	private int m_stageNo;
	private int m_life;
	private float m_playTime;
	private int m_score;

	public StageScore(int stageNo, int life, float playTime, int score)
	{
		m_stageNo = stageNo;
		m_life = life;
		m_playTime = playTime;
		m_score = score;
	}

	public int StageNo
	{
		get { return m_stageNo; }
	}

	public int Life
	{
		get { return m_life; }
	}

	public float PlayTime
	{
		get { return m_playTime; }
	}

	public int Score
	{
		get { return m_score; }
	}
}
