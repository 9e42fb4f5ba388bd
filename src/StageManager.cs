using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs the stage of GameManager.StageNo: soul, mana, score, gate life, buffs, the waves (through
/// MonsterManager and its FSM states "Run Wave"/"Pause Wave"), pause and speed, the stage's
/// dialogue events, and the end: cleared after the last wave or failed at gate life 0, with the
/// result popup. Instance is null outside a stage.
/// </summary>
public class StageManager : MonoBehaviour {

	private static StageManager s_instance = null;

	public static StageManager Instance {
		get {
			if (s_instance == null) {
				s_instance = FindObjectOfType(typeof(StageManager)) as StageManager;
			}
			return s_instance;
		}
	}

	// 씬에서 정해지는 값
	public PlayMakerFSM behavior;			// 스테이지 상태머신
	public int m_startSoul;
	public int m_startMana;
	public float m_mapWidth;
	public float m_mapHeight;

	/// <summary>One running buff: a stat (BuffValueKind_Enum) raised by a percent until its end time.</summary>
	private class Buff {
		public int num;
		public int kind;
		public int valueKind;
		public float value;
		public float endTime;
	}

	private int m_stageNo;
	private int m_stageState = ConstStageState.Playing;
	private int m_currentGateLife;
	private int m_maxGateLife;
	private float m_gameSpeed = 1f;
	private float m_savedTimeScale = 1f;
	private List<Buff> m_buffs = new List<Buff>();
	private List<int> m_dispositionHeros = new List<int>();
	private Dictionary<int, int> m_capsuleItemUseCount = new Dictionary<int, int>();
	private StatusBar m_statusBar;
	private GameObject m_bottomMenu;

	public int CurrentSoul { get; set; }
	public int CurrentMana { get; set; }
	public int TotalTakeSoul { get; set; }
	public int TotalTakeMana { get; set; }
	public int Score { get; set; }
	public int TotalScore { get; set; }
	public int Gold { get; set; }
	public int BoxGold { get; set; }
	public float PlayTime { get; set; }
	public float AddGoldRate { get; set; }
	public float AddRewardBoxItemRate { get; set; }
	public bool EnableStagePopupBlock { get; set; }
	public bool EnableInGameUIBlock { get; set; }
	public bool IsDispositionHero { get; set; }
	public GameEventDataList CurrentGameEventDataList { get; set; }

	public float MapWidth { get { return m_mapWidth; } }
	public float MapHeight { get { return m_mapHeight; } }
	public int MaxGateLife { get { return m_maxGateLife; } }

	/// <summary>Kept between 0 and MaxGateLife.</summary>
	public int CurrentGateLife {
		get { return m_currentGateLife; }
		set { m_currentGateLife = Mathf.Clamp(value, 0, m_maxGateLife); }
	}

	public string ActiveFsmStateName {
		get { return behavior.ActiveStateName; }
	}

	void Awake() {
		s_instance = this;
		gameObject.AddComponent<AudioSource>();
		audio.playOnAwake = false;
		// A result popup leaves the game frozen; a new stage starts at normal speed.
		Time.timeScale = 1f;

		// 서든데스 모드는 생명이 하나다.
		m_maxGateLife = GameManager.instance.GameMode == 2 ? 1 : 5;
		m_currentGateLife = m_maxGateLife;
		CurrentSoul = m_startSoul;
		CurrentMana = m_startMana;
	}

	void Start() {
		m_stageNo = GameManager.instance.StageNo;
		AddGoldRate = BoosterValue(ItemNumber.GoldBooster);
		AddRewardBoxItemRate = BoosterValue(ItemNumber.MidasHands);
		GameObject bar = GameObject.Find("status_bar");
		if (bar != null)
			m_statusBar = new StatusBar(bar.transform);
		// 테마 배경음
		SoundManager.Instance.PlayBGM(gameObject.AddComponent<AudioSource>(), new string[] {
			AudioClipIDs_.BGM_1, AudioClipIDs_.BGM_2, AudioClipIDs_.BGM_3, AudioClipIDs_.BGM_4 }[GameManager.instance.Theme - 1]);
	}

	void OnDestroy() {
		if (s_instance == this)
			s_instance = null;
	}

	void Update() {
		if (m_stageState == ConstStageState.Playing && ActiveFsmStateName.Equals("Run Wave"))
			PlayTime += Time.deltaTime;

		// 시간이 다 된 버프를 제거한다.
		m_buffs.RemoveAll(buff => buff.endTime <= Time.time);

		if (m_statusBar != null)
			m_statusBar.Show(this);
	}

	/// <summary>The option value of a booster item in the bag (the first option of its rank), else 0.</summary>
	private float BoosterValue(int itemNo) {
		int index;
		InventoryItem item = GameManager.instance.SearchInventoryItem(itemNo, out index);
		if (item == null || item.Qty <= 0)
			return 0;
		return DataManager.Instance.GetItemData(itemNo).GetLevelData(Mathf.Max(item.UpgradeRank, 1)).OptionValues[0];
	}

	#region [ 웨이브 ]
	/// <summary>
	/// Starts the next wave, after the stage's start dialogue (before the first wave) and the
	/// wave's own dialogue when there are any.
	/// </summary>
	public void OnWaveStart() {
		if (m_stageState != ConstStageState.Playing)
			return;
		string state = ActiveFsmStateName;
		int nextWave = MonsterManager.Instance.CurrentWave + 1;
		if (nextWave == 1 && !state.Equals("Stage Start Event") && !state.Equals("Wave Start Event")
			&& ShowGameEvent(EventPresentPostion_.STAGE_START, 0, "StageStartEvent"))
			return;
		if (!state.Equals("Wave Start Event") && ShowGameEvent(EventPresentPostion_.WAVE_START, nextWave, "WaveStartEvent"))
			return;

		behavior.Fsm.Event("RunWave");
		MonsterManager.Instance.StartWave();
	}

	/// <summary>Cleared: after the stage's clear dialogue, if any, the result.</summary>
	public void OnStageFinished() {
		if (m_stageState != ConstStageState.Playing)
			return;
		if (!ActiveFsmStateName.Equals("Game Clear Event") && ShowGameEvent(EventPresentPostion_.STAGE_CLEAR, 0, "GameClearEvent"))
			return;
		RunStageFinished();
	}

	/// <summary>Ends the stage as cleared at once: records the score, pays the gold, shows the result.</summary>
	public void RunStageFinished() {
		if (m_stageState != ConstStageState.Playing)
			return;
		EndStage("StageClear");
		TotalScore = Score + CurrentGateLife * 100;

		StageScore best = GameManager.instance.GetStageScore(m_stageNo, GameManager.instance.GameMode);
		if (best == null || best.Score < TotalScore)
			GameManager.instance.SetStageScore(m_stageNo, GameManager.instance.GameMode, CurrentGateLife, PlayTime, TotalScore);
		if (!IsDispositionHero)
			GameManager.instance.HeroNotUseClearCount++;

		int showMode = ResultPopupShowMode.TIGHT;
		if (CurrentGateLife == MaxGateLife)
			showMode = ResultPopupShowMode.PERFECT;
		else if (CurrentGateLife >= 4)
			showMode = ResultPopupShowMode.NICE;
		else if (CurrentGateLife >= 2)
			showMode = ResultPopupShowMode.NOTBAD;
		ShowResult(showMode, AudioClipIDs_.StageClear);
	}

	/// <summary>Failed (gate life 0): after the stage's fail dialogue, if any, the result.</summary>
	public void OnGameOver() {
		if (m_stageState != ConstStageState.Playing)
			return;
		if (!ActiveFsmStateName.Equals("Game Over Event") && ShowGameEvent(EventPresentPostion_.STAGE_FAIL, 0, "GameOverEvent"))
			return;
		EndStage("GameOver");
		TotalScore = Score;
		GameManager.instance.ClearFailCount++;
		// 무한 모드는 실패로만 끝나며 버틴 웨이브를 기록한다.
		if (GameManager.instance.GameMode == ModeType.WORLD_RANK)
			GameManager.instance.SetMaxClearWaveCount(ModeType.WORLD_RANK, MonsterManager.Instance.CurrentWave - 1);
		ShowResult(ResultPopupShowMode.FAIL, AudioClipIDs_.StageFail);
	}

	private void EndStage(string fsmEvent) {
		m_stageState = ConstStageState.Finished;
		behavior.Fsm.Event(fsmEvent);
		MonsterManager.Instance.StopAllCoroutines();

		// 획득 골드: 점수의 1/10, 골드 부스터와 골드 스테이지 보너스
		Gold = (int)(Score / 10 * (100 + AddGoldRate) / 100);
		if (GameManager.instance.IsGoldStage(m_stageNo))
			Gold *= 2;
		GameManager.instance.TotalGold += Gold + BoxGold;
		if (AddGoldRate > 0)
			UseBoosterCharge(ItemNumber.GoldBooster);
		if (AddRewardBoxItemRate > 0)
			UseBoosterCharge(ItemNumber.MidasHands);
	}

	private void UseBoosterCharge(int itemNo) {
		int index;
		InventoryItem item = GameManager.instance.SearchInventoryItem(itemNo, out index);
		item.Qty--;
		if (item.Qty <= 0)
			GameManager.instance.ItemInventory.RemoveAt(index);
	}

	private void ShowResult(int showMode, string soundId) {
		// 달성한 업적은 결과 위에 알리고 저장한다.
		foreach (ArchivementData data in DataManager.Instance.ArchivementDataList)
			data.Reward();
		DataManager.Instance.SaveGameData();
		SoundManager.Instance.PlaySoundEffect(audio, soundId);

		ResultPopup popup = GUIResourceManager.Instance.CreateObject("ResultPopup").GetComponent<ResultPopup>();
		popup.ShowMode = showMode;
		popup.GetComponent<UIPanel>().GetTransition("Bring In Forward").AddTransitionEndDelegate(popup.MedalTrans);
		popup.Show();
	}

	/// <summary>
	/// Shows the stage's dialogue of that position (and wave) in the FSM state of fsmEvent; false
	/// when there is none. The popup calls back OnWaveStart, OnStageFinished or OnGameOver.
	/// </summary>
	private bool ShowGameEvent(int position, int waveNo, string fsmEvent) {
		GameEventDataList list = DataManager.Instance.GetGameEventDataList(m_stageNo, position, waveNo);
		if (list.Count == 0)
			return false;
		CurrentGameEventDataList = list;
		behavior.Fsm.Event(fsmEvent);
		Instantiate(Resources.Load("UI/GameEventPopup"));
		return true;
	}
	#endregion

	#region [ 일시정지, 속도 ]
	public void SetStageState(StageState_Enum state) {
		if (state == StageState_Enum.Pause) {
			behavior.Fsm.Event("PauseWave");
			Time.timeScale = 0f;
		} else {
			behavior.Fsm.Event("ResumeWave");
			Time.timeScale = m_gameSpeed;
		}
	}

	public void SetGameSpeed(float speed) {
		m_gameSpeed = speed;
		if (!ActiveFsmStateName.Equals("Pause Wave"))
			Time.timeScale = speed;
	}

	/// <summary>Freezes the game without changing the FSM state (dialogue events).</summary>
	public void GamePause() {
		Time.timeScale = 0f;
	}

	public void GameResume() {
		Time.timeScale = ActiveFsmStateName.Equals("Pause Wave") ? 0f : m_gameSpeed;
	}

	/// <summary>Freezes the game while a popup is open; GameResumeTemp gives back the speed it had.</summary>
	public void GamePauseTemp() {
		m_savedTimeScale = Time.timeScale;
		Time.timeScale = 0f;
	}

	public void GameResumeTemp() {
		Time.timeScale = m_savedTimeScale;
	}

	/// <summary>Hides the bottom menu object alone, so its parts keep their own states.</summary>
	public void HideBottomMenu(bool hide) {
		if (m_bottomMenu == null)
			m_bottomMenu = GameObject.Find("BottomMenu");
		m_bottomMenu.active = !hide;
	}
	#endregion

	#region [ 버프 ]
	/// <summary>
	/// Starts (or restarts) the buff of an item (kind BuffKind_Enum.ITEM: its options at the rank
	/// raise soul, mana, power or speed for its ContinueTime seconds) or of a skill (kind SKILL:
	/// the level's Value1 raises power, Value2 speed, Value3 range, for Value4 seconds, or until
	/// RemoveBuffState when Value4 is 0).
	/// </summary>
	public void InvokeBuff(int num, int kind, int level) {
		RemoveBuffState(num, kind);
		if (kind == (int)BuffKind_Enum.ITEM) {
			ItemData item = DataManager.Instance.GetItemData(num);
			float[] values = item.GetLevelData(level).OptionValues;
			float time = 0;
			for (int i = 0; i < item.OptionTypes.Length; i++) {
				if (item.OptionTypes[i] == ItemOptionType_.ContinueTime)
					time = values[i];
			}
			for (int i = 0; i < item.OptionTypes.Length; i++) {
				switch (item.OptionTypes[i]) {
				case ItemOptionType_.AttackPower: AddBuff(num, kind, BuffValueKind_Enum.POWER, values[i], time); break;
				case ItemOptionType_.AttackSpeed: AddBuff(num, kind, BuffValueKind_Enum.SPEED, values[i], time); break;
				case ItemOptionType_.AdditionMana: AddBuff(num, kind, BuffValueKind_Enum.MANA, values[i], time); break;
				case ItemOptionType_.AdditionSoul: AddBuff(num, kind, BuffValueKind_Enum.SOUL, values[i], time); break;
				}
			}
		} else {
			SkillLevelData data = DataManager.Instance.GetSkillData(num).GetLevelData(level);
			float time = data.Value4 > 0 ? data.Value4 : float.MaxValue;
			AddBuff(num, kind, BuffValueKind_Enum.POWER, data.Value1, time);
			AddBuff(num, kind, BuffValueKind_Enum.SPEED, data.Value2, time);
			AddBuff(num, kind, BuffValueKind_Enum.RANGE, data.Value3, time);
		}
	}

	private void AddBuff(int num, int kind, BuffValueKind_Enum valueKind, float value, float time) {
		if (value == 0)
			return;
		Buff buff = new Buff();
		buff.num = num;
		buff.kind = kind;
		buff.valueKind = (int)valueKind;
		buff.value = value;
		buff.endTime = time == float.MaxValue ? float.MaxValue : Time.time + time;
		m_buffs.Add(buff);
	}

	/// <summary>The percents of the running buffs of a stat (BuffValueKind_Enum), one per buff.</summary>
	public float[] GetBuffValues(int valueKind) {
		List<float> values = new List<float>();
		foreach (Buff buff in m_buffs) {
			if (buff.valueKind == valueKind && buff.endTime > Time.time)
				values.Add(buff.value);
		}
		return values.ToArray();
	}

	public void RemoveBuffState(int num, int kind) {
		m_buffs.RemoveAll(buff => buff.num == num && buff.kind == kind);
	}
	#endregion

	#region [ 처치, 보물상자 ]
	/// <summary>
	/// Counts a kill. A treasure box (MonsterType_.Box) is counted too and pays one of the BoxItem
	/// table's boxes: its soul, mana and gate life at once, its gold with the stage's gold
	/// (BoxGold). With the Midas Hands booster any other kill pays a box at AddRewardBoxItemRate %.
	/// </summary>
	public void OnMonsterKilled(int monsterType) {
		GameManager.instance.MonsterKillCount++;
		if (monsterType == MonsterType_.Box)
			GameManager.instance.BoxItemDestroyCount++;
		else if (Random.Range(0f, 100f) >= AddRewardBoxItemRate)
			return;
		BoxItemData box = DataManager.Instance.GetBoxItemData(Random.Range(1, DataManager.Instance.BoxItemCount + 1));
		CurrentSoul += box.Soul;
		TotalTakeSoul += box.Soul;
		CurrentMana += box.Mana;
		TotalTakeMana += box.Mana;
		CurrentGateLife += (int)box.Life;
		BoxGold += box.Gold;
	}
	#endregion

	#region [ 영웅 배치, 캡슐 사용 횟수 ]
	public void SetDispositionHero(int unitType) {
		m_dispositionHeros.Add(unitType);
	}

	public void RemoveDispositionHero(int unitType) {
		m_dispositionHeros.Remove(unitType);
	}

	public void AddCapsuleItemUseCount(int itemNo, int count) {
		m_capsuleItemUseCount[itemNo] = GetCapsuleItemUseCount(itemNo) + count;
	}

	public int GetCapsuleItemUseCount(int itemNo) {
		int count;
		m_capsuleItemUseCount.TryGetValue(itemNo, out count);
		return count;
	}
	#endregion

	/// <summary>The texts of the status_bar view: soul, mana, life and wave.</summary>
	private class StatusBar {
		SpriteText m_soul, m_mana, m_life, m_wave;

		public StatusBar(Transform bar) {
			m_soul = bar.FindChild("soul").GetComponent<SpriteText>();
			m_mana = bar.FindChild("mana").GetComponent<SpriteText>();
			m_life = bar.FindChild("life").GetComponent<SpriteText>();
			m_wave = bar.FindChild("wave").GetComponent<SpriteText>();
		}

		public void Show(StageManager stage) {
			MonsterManager monsters = MonsterManager.Instance;
			m_soul.Text = stage.CurrentSoul.ToString();
			m_mana.Text = stage.CurrentMana.ToString();
			m_life.Text = stage.CurrentGateLife + " / " + stage.MaxGateLife;
			m_wave.Text = GameManager.instance.GameMode == ModeType.WORLD_RANK ? monsters.CurrentWave.ToString() : monsters.CurrentWave + " / " + monsters.TotalWave;
		}
	}
}
