// The example's player for the stage scene: it picks the stage, taps what a player would tap (double
// speed, the start popup, the dialogue's next button), places units on the free tiles while its
// soul lasts and reports the run on the console.
using System.Collections;
using UnityEngine;

public class StageAutoPlay : MonoBehaviour
{
	public int stageNo = 1;
	string m_last;
	float m_nextReport;
	int m_placed;

	void Awake()
	{
		GameManager.instance.StageNo = stageNo;
		GameManager.instance.TutorialCleared = true;
	}

	IEnumerator Start()
	{
		float nextTap = 1f;
		Tap("BottomMenu/Speed");
		while (true)
		{
			// A tap a second, as a player reads and taps.
			if (Time.realtimeSinceStartup >= nextTap)
			{
				nextTap += 1f;
				Tap("StageStartPopup/Start");
				Tap("GameEventPopup(Clone)/Next");
				PlaceUnit();
			}
			Report();
			yield return null;
		}
	}

	/// <summary>An archer, a soldier or a mage, in turn, on the next free tile.</summary>
	void PlaceUnit()
	{
		int[] types = { UnitType_.Archer, UnitType_.Soldier, UnitType_.Mage };
		int type = types[m_placed % types.Length];
		GameObject tile = GameObject.FindWithTag("dispos_yes");
		if (tile == null || StageManager.Instance.CurrentSoul < DataManager.Instance.GetUnitData(type).GetLevelData(1).Price) return;
		if (UnitManager.Instance.BuyUnit(type, true, tile.transform))
		{
			m_placed++;
			Debug.Log(string.Format("[{0,6:F1} s] placed {1} on {2}", Time.time, DataManager.Instance.GetUnitData(type).NameEN, tile.name));
		}
	}

	static void Tap(string path)
	{
		GameObject target = GameObject.Find(path);
		if (target == null) return;
		AutoSpriteControlBase control = target.GetComponent<AutoSpriteControlBase>();
		POINTER_INFO ptr = new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.TAP, targetObj = control };
		control.OnInput(ref ptr);
	}

	/// <summary>Logs the stage's state when its FSM state, wave or gate life changes, and every 10 s.</summary>
	void Report()
	{
		StageManager stage = StageManager.Instance;
		MonsterManager monsters = MonsterManager.Instance;
		string state = stage.ActiveFsmStateName;
		bool over = state == "Stage Clear" || state == "Game Over";
		string key = state + monsters.CurrentWave + "/" + stage.CurrentGateLife;
		if (key == m_last && (Time.time < m_nextReport || over)) return;
		m_last = key;
		m_nextReport = Time.time + 10f;
		Debug.Log(string.Format("[{0,6:F1} s] {1}: wave {2}/{3}, monsters {4}, gate {5}/{6}, soul {7}, mana {8}, score {9}",
			Time.time, state, monsters.CurrentWave, monsters.TotalWave, monsters.GetMonsterInstanceCount(),
			stage.CurrentGateLife, stage.MaxGateLife, stage.CurrentSoul, stage.CurrentMana, stage.Score));
		if (over)
			Debug.Log(string.Format("Result: total score {0}, gold {1}, play time {2:F1} s", stage.TotalScore, stage.Gold, stage.PlayTime));
	}
}
