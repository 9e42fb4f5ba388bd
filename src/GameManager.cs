using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using EnumData;

/// <summary>
/// Persistent singleton that holds the player's state (money, unlocks, inventories, scores,
/// achievement counters), the game's settings (market, market zone, language, platform; read from
/// Resources/Data/Settings) and the scene flow, and loads each scene's assets. DataManager saves
/// the state (at each scene change and when the game quits) and loads it.
/// </summary>
public class GameManager : MonoBehaviour {
	
	private static GameManager s_instance = null;
	
	private bool m_isCollection = false;
	private int m_galleryImageNo = 0;

	private Dictionary<string, string> m_settings = new Dictionary<string, string>();
	private List<LanguageType> m_languages = new List<LanguageType>();

	private List<int> m_unlockUnits = new List<int> { UnitType_.Soldier, UnitType_.Archer, UnitType_.Mage };
	private List<int> m_unlockHeros = new List<int> { UnitType_.Defender };
	private List<int> m_unlockThemes = new List<int> { ThemeType.Arones };
	private List<InventoryItem> m_itemInventory = new List<InventoryItem>();
	private List<InventoryItem> m_capsuleInventory = new List<InventoryItem>();

	// Stage number to score, one table per game mode (GameMode_Enum).
	private Dictionary<int, StageScore>[] m_stageScores = {
		new Dictionary<int, StageScore>(), new Dictionary<int, StageScore>(), new Dictionary<int, StageScore>() };
	private Dictionary<int, int> m_maxClearWaveCounts = new Dictionary<int, int>();
	private Dictionary<int, int> m_rankingGrades = new Dictionary<int, int>();
	private List<int> m_goldStages = new List<int>();

	private Stack<string> m_prevSceneStack = new Stack<string>();
	
	public static GameManager instance {
		get {
			if (null == s_instance) {
				s_instance = FindObjectOfType(typeof(GameManager)) as GameManager;
				
				if (null == s_instance) {
					s_instance = new GameObject("GameManager").AddComponent<GameManager>();
				}
			}
			return s_instance;
		}
	}
	
	public bool IsCollection {
		get { return m_isCollection; }
		set { m_isCollection = value; }
	}
	
	public int GalleryImageNo {
		get { return m_galleryImageNo; }
		set { m_galleryImageNo = value; }
	}
	
	void Awake() {
		s_instance = this;
		DontDestroyOnLoad(this);
		LoadSettings();
		// Starting the data manager loads the saved state into this manager.
		DataManager dataManager = DataManager.Instance;
	}

	void Update() {
		GamePlayTime += Time.deltaTime;
	}

	void OnApplicationQuit() {
		DataManager.Instance.SaveGameData();
	}
	
	/// <summary>
	/// Downloads the bundles that the scene needs, one after another.
	/// </summary>
	public IEnumerator LoadAssets(string sceneName) {
		yield return AssetManager.instance.StartCoroutine(AssetManager.instance.DownloadAssets(sceneName));
	}

	//	-------------------------
	//	Settings: market, language, platform
	//	-------------------------
	private void LoadSettings() {
		DataManager.ReadTable("Settings", row => m_settings[row["Key"]] = row["Value"]);
		Market = (MarketType)Enum.Parse(typeof(MarketType), m_settings["Market"]);
		MarketZone = (MarketZoneType)Enum.Parse(typeof(MarketZoneType), m_settings["MarketZone"]);
		Language = (LanguageType)Enum.Parse(typeof(LanguageType), m_settings["Language"]);
		Platform = (PlatformType)Enum.Parse(typeof(PlatformType), m_settings["Platform"]);
		foreach (string name in m_settings["Languages"].Split(','))
			m_languages.Add((LanguageType)Enum.Parse(typeof(LanguageType), name));
	}

	/// <summary>
	/// A raw value of the settings table, or null.
	/// </summary>
	public string GetSetting(string key) {
		string value;
		m_settings.TryGetValue(key, out value);
		return value;
	}

	public MarketType Market { get; set; }

	public MarketZoneType MarketZone { get; set; }

	public PlatformType Platform { get; set; }

	/// <summary>
	/// The language texts are shown in; saved in the SingleValue2 file.
	/// </summary>
	public LanguageType Language { get; set; }

	public bool isEnglish() { return Language == LanguageType.English; }

	public bool isSimplifiedChinese() { return Language == LanguageType.SimplifiedChinese; }

	public bool isTraditionalChinese() { return Language == LanguageType.TraditionalChinese; }

	/// <summary>
	/// The Chinese market zone (its own stores, prices and rewards), whatever the language.
	/// </summary>
	public bool isChinese() { return MarketZone == MarketZoneType.Chinese; }

	/// <summary>
	/// Moves to the next language of the setting "Languages"; false when there is no other.
	/// </summary>
	public bool ChangeLanguage() {
		LanguageType prev = Language;
		Language = m_languages[(m_languages.IndexOf(Language) + 1) % m_languages.Count];
		return Language != prev;
	}

	public bool isAppStore() { return Market == MarketType.Apple; }

	public bool isGooglePlay() { return Market == MarketType.GooglePlay; }

	public bool IsJAMO() { return Market == MarketType.Chinese_JAMO; }

	public bool IsAndroid() { return Platform == PlatformType.Android; }

	public bool IsIPhone() { return Platform == PlatformType.IPhone; }

	public bool IsNetworkConnected() {
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	//	-------------------------
	//	Money
	//	-------------------------
	public int TotalGold { get; set; }

	public int TotalSSEN { get; set; }

	/// <summary>
	/// SSEN bought with money, over the whole game.
	/// </summary>
	public int BuySSENQty { get; set; }

	//	-------------------------
	//	Unlocks and one-time rewards
	//	-------------------------
	public List<int> UnlockUnits { get { return m_unlockUnits; } }

	public List<int> UnlockHeros { get { return m_unlockHeros; } }

	public List<int> UnlockThemes { get { return m_unlockThemes; } }

	public bool SearchUnlockUnit(int unitNo) { return m_unlockUnits.Contains(unitNo); }

	public void SetUnlockUnit(int unitNo) { AddOnce(m_unlockUnits, unitNo); }

	public bool SearchUnlockHero(int unitNo) { return m_unlockHeros.Contains(unitNo); }

	public void SetUnlockHero(int unitNo) { AddOnce(m_unlockHeros, unitNo); }

	public bool SearchUnlockTheme(int themeNo) { return m_unlockThemes.Contains(themeNo); }

	public void SetUnlockTheme(int themeNo) { AddOnce(m_unlockThemes, themeNo); }

	private void AddOnce(List<int> list, int number) {
		if (!list.Contains(number))
			list.Add(number);
	}

	public bool UnlockHardMode { get; set; }

	public bool UnlockHeroSpecialSkill { get; set; }

	public bool TakeEnchantStone1 { get; set; }

	public bool TakeEnchantStone2 { get; set; }

	public bool TakeEnchantStone3 { get; set; }

	public bool TakeGold3000 { get; set; }

	//	-------------------------
	//	Inventories
	//	-------------------------
	public List<InventoryItem> ItemInventory { get { return m_itemInventory; } }

	/// <summary>
	/// The capsules taken into stages, one slot each.
	/// </summary>
	public List<InventoryItem> CapsuleInventory { get { return m_capsuleInventory; } }

	/// <summary>
	/// Puts the item in the bag and gives its slot. Items other than equipment join a slot of the
	/// same item and rank; a new slot is taken only below Constants.MaxInventoryLimit, else -1.
	/// </summary>
	public int AddInventoryItem(InventoryItem item) {
		if (item.ItemType != ItemType_.Ring && item.ItemType != ItemType_.Necklace && item.ItemType != ItemType_.Earring) {
			int index = m_itemInventory.FindIndex(held => held.ItemNum == item.ItemNum && held.UpgradeRank == item.UpgradeRank);
			if (index >= 0) {
				m_itemInventory[index].Qty += item.Qty;
				return index;
			}
		}
		if (m_itemInventory.Count >= Constants.MaxInventoryLimit)
			return -1;
		m_itemInventory.Add(item);
		return m_itemInventory.Count - 1;
	}

	/// <summary>
	/// Sells one piece of the slot's item, paying its SSEN back, and gives the slot to show next:
	/// the same slot while pieces are left, else the one before it.
	/// </summary>
	public int RemoveInventoryItem(int slotNum) {
		InventoryItem item = m_itemInventory[slotNum];
		TotalSSEN += DataManager.Instance.GetItemData(item.ItemNum).SellPrice;
		if (item.Qty > 1) {
			item.Qty--;
			return slotNum;
		}
		m_itemInventory.RemoveAt(slotNum);
		return slotNum - 1;
	}

	/// <summary>
	/// The first bag slot holding the item, or null and index -1.
	/// </summary>
	public InventoryItem SearchInventoryItem(int itemNo, out int index) {
		index = m_itemInventory.FindIndex(item => item.ItemNum == itemNo);
		return index >= 0 ? m_itemInventory[index] : null;
	}

	/// <summary>
	/// Uses one capsule of the slot; an emptied slot is freed.
	/// </summary>
	public void RemoveCapsuleItem(int slotNo) {
		InventoryItem item = m_capsuleInventory[slotNo];
		item.Qty--;
		if (item.Qty <= 0)
			m_capsuleInventory.RemoveAt(slotNo);
	}

	//	-------------------------
	//	Stage and mode
	//	-------------------------
	/// <summary>
	/// The chosen stage; 0 before one is chosen.
	/// </summary>
	public int StageNo { get; set; }

	public int Theme { get; set; } = ThemeType.Arones;

	/// <summary>
	/// GameMode_Enum as a number: 0 story, 1 endless (world rank), 2 sudden death.
	/// </summary>
	public int GameMode { get; set; }

	/// <summary>
	/// Highest unit upgrade level that may be bought; items raise it up to 30.
	/// </summary>
	public int UpgradeLimit { get; set; } = 10;

	public bool TutorialCleared { get; set; }

	public int InfinitiModeTryCount { get; set; }

	//	-------------------------
	//	Scores
	//	-------------------------
	public Dictionary<int, StageScore> GetStageScoreTable(int mode) {
		return m_stageScores[mode];
	}

	/// <summary>
	/// The stage's score in the mode, or null when it was never cleared.
	/// </summary>
	public StageScore GetStageScore(int stageNo, int mode) {
		StageScore score;
		m_stageScores[mode].TryGetValue(stageNo, out score);
		return score;
	}

	public void SetStageScore(int stageNo, int mode, int life, float playTime, int score) {
		m_stageScores[mode][stageNo] = new StageScore(stageNo, life, playTime, score);
	}

	/// <summary>
	/// Stages cleared in the mode.
	/// </summary>
	public int GetScoreCount(int mode) {
		return m_stageScores[mode].Count;
	}

	/// <summary>
	/// Stages cleared in the mode numbered above fromStage up to toStage.
	/// </summary>
	public int GetScoreCount(int mode, int fromStage, int toStage) {
		int count = 0;
		foreach (int stageNo in m_stageScores[mode].Keys) {
			if (stageNo > fromStage && stageNo <= toStage)
				count++;
		}
		return count;
	}

	/// <summary>
	/// Stages cleared in the mode with all 5 lives.
	/// </summary>
	public int GetPerfectScoreCount(int mode) {
		int count = 0;
		foreach (StageScore score in m_stageScores[mode].Values) {
			if (score.Life == 5)
				count++;
		}
		return count;
	}

	public Dictionary<int, int> MaxClearWaveCounts { get { return m_maxClearWaveCounts; } }

	public int GetMaxClearWaveCount(int mode) {
		int count;
		m_maxClearWaveCounts.TryGetValue(mode, out count);
		return count;
	}

	/// <summary>
	/// Keeps the highest wave cleared in the mode.
	/// </summary>
	public void SetMaxClearWaveCount(int mode, int waveCount) {
		m_maxClearWaveCounts[mode] = Math.Max(GetMaxClearWaveCount(mode), waveCount);
	}

	/// <summary>
	/// The grade the ranking server last sent for the ranking, 0 before any.
	/// </summary>
	public int GetMyRankingGradeAll(int ranking) {
		int grade;
		m_rankingGrades.TryGetValue(ranking, out grade);
		return grade;
	}

	public void SetMyRankingGradeAll(int ranking, int grade) {
		m_rankingGrades[ranking] = grade;
	}

	/// <summary>
	/// Gold stages pay extra gold; they are drawn anew each time the stage list is built.
	/// </summary>
	public void ClearGoldStage() { m_goldStages.Clear(); }

	public void SetGoldStage(int stageNo) { AddOnce(m_goldStages, stageNo); }

	public bool IsGoldStage(int stageNo) { return m_goldStages.Contains(stageNo); }

	//	-------------------------
	//	Counters read by the achievements
	//	-------------------------
	public int MonsterKillCount { get; set; }

	public int ItemBuyCount { get; set; }

	public int UnitSellCount { get; set; }

	public int CapsuleItemUseCount { get; set; }

	public int HeroSpecialSkillUseCount { get; set; }

	public int HeroBuffSkillUseCount { get; set; }

	public int NextWaveFunctionUseCount { get; set; }

	public int ClearFailCount { get; set; }

	public int HeroNotUseClearCount { get; set; }

	public int BoxItemDestroyCount { get; set; }

	/// <summary>
	/// Seconds played, paused time left out.
	/// </summary>
	public float GamePlayTime { get; set; }

	//	-------------------------
	//	UI state
	//	-------------------------
	/// <summary>
	/// The open option popup, so only one is opened.
	/// </summary>
	public GameObject PopupObject { get; set; }

	public bool EnableMapScroll { get; set; } = true;

	public ReviewAcceptState_Enum ReviewAcceptState { get; set; }

	/// <summary>
	/// Shows the text in the achievement view ("UI/AchievementEventUI") at the top or the centre
	/// of the screen for two seconds.
	/// </summary>
	public void AchievementEventPopup(string text, AchievementEventPopupViewMode_Enum mode) {
		GameObject popup = Instantiate(ResourceLoadManager.Instance.GetResourceObjectFromPath("UI/AchievementEventUI")) as GameObject;
		popup.transform.FindChild("Text").GetComponent<SpriteText>().Text = text;
		if (mode == AchievementEventPopupViewMode_Enum.TOP)
			popup.transform.position = new Vector3(0f, 250f, -150f);
		else
			popup.transform.position = new Vector3(0f, 0f, -150f);
		StartCoroutine(CloseAchievementEventPopup(popup));
	}

	private IEnumerator CloseAchievementEventPopup(GameObject popup) {
		// Real time, so the popup also closes while the stage is paused.
		float closeTime = Time.realtimeSinceStartup + 2f;
		while (Time.realtimeSinceStartup < closeTime)
			yield return null;
		Destroy(popup);
	}

	//	-------------------------
	//	Scene flow
	//	-------------------------
	/// <summary>
	/// Scenes to go back to, the latest on top.
	/// </summary>
	public Stack<string> PrevSceneStack { get { return m_prevSceneStack; } }

	/// <summary>
	/// Loads the scene, remembering the one left; a stage is not remembered, since it is entered
	/// only through its loading screen.
	/// </summary>
	public void DoSceneLoad(string sceneName) {
		if (Application.loadedLevelName != "stage")
			m_prevSceneStack.Push(Application.loadedLevelName);
		LoadLevel(sceneName);
	}

	/// <summary>
	/// Goes back to the last remembered scene, if any.
	/// </summary>
	public void DoSceneBack() {
		if (m_prevSceneStack.Count > 0)
			LoadLevel(m_prevSceneStack.Pop());
	}

	/// <summary>
	/// Goes to the stage (GameManager.StageNo) through the loading screen, which loads its assets
	/// and then the "stage" scene.
	/// </summary>
	public void DoSceneLoadStage() {
		DataManager.Instance.SaveGameData();
		Instantiate(ResourceLoadManager.Instance.GetResourceObjectFromPath("UI/common/Stage Loading"));
	}

	/// <summary>
	/// Saves the state and loads the scene on a running clock: a result or a paused stage leaves
	/// it stopped.
	/// </summary>
	private void LoadLevel(string sceneName) {
		DataManager.Instance.SaveGameData();
		Time.timeScale = 1f;
		Application.LoadLevel(sceneName);
	}
}
