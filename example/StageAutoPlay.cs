// The example's player for a stage that the host starts (from the command line, or by its Start
// tap at the stage select): it taps what a player would tap (the start popup, the dialogue's next
// button, the tutorial's close button, a free tile and the placement buttons while its soul lasts,
// then its units in turn and their level-up button, the speed button once a unit stands) and
// reports the run on the console.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StageAutoPlay : MonoBehaviour
{
	// A soldier, an archer or a mage, in turn: its button on the placement popup, its placement UI,
	// its button there.
	static readonly string[,] s_units = { { "Warrior", "Short", "soldier" }, { "Archer", "Long", "archer" }, { "Wizard", "Magic", "mage" } };
	static readonly int[] s_types = { UnitType_.Soldier, UnitType_.Archer, UnitType_.Mage };
	string m_last;
	float m_nextReport;
	int m_placed;
	int m_levelUps;
	readonly List<string[]> m_unitUIs = new List<string[]>();	// tile and placement UI of each unit placed

	IEnumerator Start()
	{
		float nextTap = Time.realtimeSinceStartup + 1f;
		while (true)
		{
			// A round of taps a second, as a player reads and taps.
			if (Time.realtimeSinceStartup >= nextTap)
			{
				nextTap += 1f;
				Tap("StageStartPopup/Start");
				Tap("GameEventPopup(Clone)/Next");
				Tap("TutorialPopup(Clone)/Close");
				yield return StartCoroutine(PlaceUnit());
				GameObject speed = GameObject.Find("BottomMenu/Speed");
				if (m_placed > 0 && speed != null && speed.GetComponent<UIStateToggleBtn>().StateName == "X1")
					Tap("BottomMenu/Speed");
			}
			Report();
			yield return null;
		}
	}

	/// <summary>Taps the next free tile and the placement buttons of the next unit, a frame apart.</summary>
	IEnumerator PlaceUnit()
	{
		int unit = m_placed % s_types.Length;
		GameObject tile = GameObject.FindWithTag("dispos_yes");
		if (tile == null && m_unitUIs.Count > 0)
			yield return StartCoroutine(LevelUpUnit());
		if (tile == null || StageManager.Instance.CurrentSoul < DataManager.Instance.GetUnitData(s_types[unit]).GetLevelData(1).Price)
			yield break;
		Tap("Map/" + tile.name);
		yield return null;
		Tap("DispositionPopup(Clone)/" + s_units[unit, 0]);
		yield return null;
		string button = "Disposition UI@" + s_units[unit, 1] + "(Clone)/" + s_units[unit, 2];
		Tap(button);
		yield return null;
		Tap(button);
		yield return null;
		if (tile.tag == "dispos_no")
		{
			m_unitUIs.Add(new[] { tile.name, "Disposition UI@" + s_units[unit, 1] + "(Clone)/" });
			m_placed++;
			Debug.Log(string.Format("[{0,6:F1} s] placed {1} on {2}", Time.time, s_units[unit, 2], tile.name));
		}
	}

	/// <summary>Taps the next unit's tile and its level-up button (a disabled one takes no tap), then closes its UI.</summary>
	IEnumerator LevelUpUnit()
	{
		string[] unit = m_unitUIs[m_levelUps++ % m_unitUIs.Count];
		Tap("Map/" + unit[0]);
		yield return null;
		Tap(unit[1] + "LevelUp");
		yield return null;
		Tap(unit[1] + "close ui button");
		yield return null;
	}

	/// <summary>A tap on the control at the path, as EZ GUI delivers it; nothing if it is not there.</summary>
	public static void Tap(string path)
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
		Debug.Log(string.Format("[{0,6:F1} s] stage {10}, {1}: wave {2}/{3}, monsters {4}, gate {5}/{6}, soul {7}, mana {8}, score {9}",
			Time.time, state, monsters.CurrentWave, monsters.TotalWave, monsters.GetMonsterInstanceCount(),
			stage.CurrentGateLife, stage.MaxGateLife, stage.CurrentSoul, stage.CurrentMana, stage.Score, GameManager.instance.StageNo));
		if (over)
			Debug.Log(string.Format("Result: total score {0}, gold {1}, play time {2:F1} s", stage.TotalScore, stage.Gold, stage.PlayTime));
	}
}
