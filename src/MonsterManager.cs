using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Spawns the waves of the stage (wave and monster data of GameManager.StageNo) as Monster
/// prefabs (Resources/Monsters/&lt;ResourceName&gt;) at the first waypoint, keeps the ids of the
/// living monsters, and moves on to the next wave, or to the stage's end, when a wave is finished.
/// In the endless mode (GameMode 1) the waves start over after the last one.
/// </summary>
public class MonsterManager : MonoBehaviour {

	private static MonsterManager s_instance = null;

	public static MonsterManager Instance {
		get {
			if (s_instance == null) {
				s_instance = FindObjectOfType(typeof(MonsterManager)) as MonsterManager;
			}
			return s_instance;
		}
	}

	public Transform[] m_wayPoints;				// 몬스터의 경로, 첫번째가 출발점

	private List<WaveData> m_waveDataList;
	private int m_currentWave;					// 시작한 웨이브 수, 시작 전에는 0
	private bool m_isSpawning;
	private bool m_isFinishing;
	private List<int> m_monsterInstanceIDs = new List<int>();

	public Transform[] WayPoints {
		get { return m_wayPoints; }
	}

	public int CurrentWave {
		get { return m_currentWave; }
	}

	public int TotalWave {
		get {
			if (m_waveDataList == null)
				m_waveDataList = DataManager.Instance.GetWaveDataList(GameManager.instance.StageNo);
			return m_waveDataList.Count;
		}
	}

	void Awake() {
		s_instance = this;
	}

	void OnDestroy() {
		if (s_instance == this)
			s_instance = null;
	}

	/// <summary>Starts spawning the next wave's monsters, one every Interval seconds.</summary>
	public void StartWave() {
		int index = m_currentWave % TotalWave;
		m_currentWave++;
		StartCoroutine(SpawnWave(m_waveDataList[index]));
	}

	private IEnumerator SpawnWave(WaveData wave) {
		m_isSpawning = true;
		MonsterData data = DataManager.Instance.GetMonsterData(wave.MonsterNo);
		for (int i = 0; i < wave.MonsterQty; i++) {
			if (i > 0)
				yield return new WaitForSeconds(wave.Interval);
			SpawnMonster(data);
		}
		m_isSpawning = false;
	}

	private void SpawnMonster(MonsterData data) {
		GameObject obj = BoltUtil.CreateGameObject(data.ResourceName, "Monsters/" + data.ResourceName, m_wayPoints[0].position);
		Monster monster = obj.GetComponent<Monster>();
		monster.Type = data.Type;
		monster.Level = data.Level;
		monster.MaxHp = data.Hp;
		monster.CurrentHp = data.Hp;
		monster.MoveSpeed = data.MoveSpeed;
		monster.ResistShortPhysical = data.ResistShortPhysical;
		monster.ResistLongPhysical = data.ResistLongPhysical;
		monster.ResistMagic = data.ResistMagic;
		monster.DropSoul = data.DropSoul;
		monster.DropMana = data.DropMana;
		m_monsterInstanceIDs.Add(obj.GetInstanceID());
	}

	/// <summary>False when the id was not (or no longer) a living monster's.</summary>
	public bool RemoveMonsterInstanceID(int instanceID) {
		return m_monsterInstanceIDs.Remove(instanceID);
	}

	public int GetMonsterInstanceCount() {
		return m_monsterInstanceIDs.Count;
	}

	/// <summary>True while a wave runs whose monsters have all come and another wave can be called.</summary>
	public bool IsNextWave() {
		return m_currentWave > 0 && !m_isSpawning && HasNextWave()
			&& StageManager.Instance.ActiveFsmStateName.Equals("Run Wave");
	}

	private bool HasNextWave() {
		return m_currentWave < TotalWave || GameManager.instance.GameMode == ModeType.WORLD_RANK;
	}

	/// <summary>
	/// Once the current wave's monsters have all come: the next wave starts, or, after the last
	/// wave with no monster left, the stage is cleared a moment later.
	/// </summary>
	public void CheckWaveFinished() {
		if (m_currentWave == 0 || m_isSpawning)
			return;
		if (HasNextWave())
			StageManager.Instance.OnWaveStart();
		else if (GetMonsterInstanceCount() == 0 && !m_isFinishing)
			StartCoroutine(FinishStage());
	}

	// 마지막 몬스터가 성문에 닿은 경우 성문 생명이 먼저 줄어들도록 잠시 기다린다.
	private IEnumerator FinishStage() {
		m_isFinishing = true;
		yield return new WaitForSeconds(1f);
		StageManager.Instance.OnStageFinished();
	}
}
