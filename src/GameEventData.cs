/*
 * Holds one scripted event line: its stage, position, wave number, order, talking unit and its
 * direction, text in three languages, and a reward number. Values are set once through the
 * constructor or Init and read back through get-only properties. Text picks the variant for the
 * current GameManager language.
 */
using UnityEngine;

public class GameEventData {
	/// <summary>
	/// The m_ fields are written only by Init; every property is read-only.
	/// </summary>
	private int m_stageNo;
	private int m_position;
	private int m_waveNo;
	private int m_order;
	private int m_talkUnitNo;
	private int m_talkUnitDirection;
	private string m_textCN;
	private string m_textTW;
	private string m_textEN;
	private int m_rewardNo;

	public GameEventData() {}
	
	/// <summary>
	/// Text arguments are passed in simplified Chinese, traditional Chinese, then English order.
	/// </summary>
	public GameEventData(int stageNo, int position, int waveNo, int order, int talkUnitNo, int talkUnitDirection,
	                     string textCN, string textTW, string textEN, int rewardNo) {
		Init(stageNo, position, waveNo, order, talkUnitNo, talkUnitDirection,
	     textCN, textTW, textEN, rewardNo);
	}
	public int StageNo {
		get { return m_stageNo; }
	}
	public int Position {
		get { return m_position; }
	}
	public int WaveNo {
		get { return m_waveNo; }
	}
	
	public int Order {
		get { return m_order; }
	}
	
	public int TalkUnitNo {
		get { return m_talkUnitNo; }
	}
	
	public int TalkUnitDirection {
		get { return m_talkUnitDirection; }
	}
	public string TextCN {
		get { return m_textCN; }
	}
	public string TextTW {
		get { return m_textTW; }
	}
	
	public string TextEN {
		get { return m_textEN; }
	}
	
	public int RewardNo {
		get { return m_rewardNo; }
	}

	/// <summary>
	/// Picks the variant on each read: simplified Chinese first, then traditional, with English as
	/// the fallback for any other language.
	/// </summary>
	public string Text {
		get {
			if(GameManager.instance.isSimplifiedChinese())
				return m_textCN;
			else if(GameManager.instance.isTraditionalChinese())
				return m_textTW;
			else
				return m_textEN;
		}
	}
	
	/// <summary>
	/// Lists the English text before the two Chinese variants, which differs from the order the
	/// constructor takes them in.
	/// </summary>
	public override string ToString() {
		return string.Format("[GameEventData: m_stageNo={0}, m_position={1}, m_waveNo={2}, m_order={3}, m_talkUnitNo={4}, m_talkUnitDirection={5}, m_textEN={6}, m_textCN={7}, m_textTW={8}, m_rewardNo={9}]", m_stageNo, m_position, m_waveNo, m_order, m_talkUnitNo, m_talkUnitDirection, m_textEN, m_textCN, m_textTW, m_rewardNo);
	}
	
	public void Init(int stageNo, int position, int waveNo, int order, int talkUnitNo, int talkUnitDirection,
	                 string textCN, string textTW, string textEN, int rewardNo) {
		m_stageNo = stageNo;
		m_position = position;
		m_waveNo = waveNo;
		m_order = order;
		m_talkUnitNo = talkUnitNo;
		m_talkUnitDirection = talkUnitDirection;
		m_textCN = textCN;
		m_textTW = textTW;
		m_textEN = textEN;
		m_rewardNo = rewardNo;
	}
}
