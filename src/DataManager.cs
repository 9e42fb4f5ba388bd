/*
 * Loads every data table once when the manager wakes, then lays the player's save over those
 * records and over GameManager and SoundManager. Tables come in pairs: a base table fills a
 * dictionary keyed by number, and its level table (UnitLevel, ItemLevel, ...) adds rows to records
 * already there, so each base table must be read before its level table. Saving writes one
 * tab-separated text file per SaveFileName_Enum member, numbers in invariant culture, and loading
 * reads the same layouts back, so a field order changed on one side must be changed on the other.
 * Record lookups return null for an unknown number instead of throwing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

/// <summary>
/// The game's data: reads the tables under Resources/Data (tab-separated, a header row) into
/// records, and writes and reads the save files named by SaveFileName_Enum under
/// Application.persistentDataPath, for its own state (unit upgrades, achievements, attendance)
/// and for GameManager's. The save is loaded when the manager starts.
/// </summary>
public class DataManager : MonoBehaviour
{
	/// <summary>
	/// Set by Awake, or on first use of Instance, which takes a DataManager already in the scene or
	/// else adds one to a new object; adding it runs Awake, which loads the tables and the save.
	/// </summary>
	private static DataManager s_instance = null;

	/// <summary>
	/// Keyed by the table's number column; a number repeated in a base table makes Dictionary.Add
	/// throw while loading.
	/// </summary>
	private Dictionary<int, UnitData> m_unitDataTbl = new Dictionary<int, UnitData>();
	private Dictionary<int, ItemData> m_itemDataTbl = new Dictionary<int, ItemData>();
	private Dictionary<int, SkillData> m_skillDataTbl = new Dictionary<int, SkillData>();
	private Dictionary<int, UpgradeData> m_upgradeDataTbl = new Dictionary<int, UpgradeData>();
	private Dictionary<int, ThemeData> m_themeDataTbl = new Dictionary<int, ThemeData>();
	private Dictionary<int, StageData> m_stageDataTbl = new Dictionary<int, StageData>();
	/// <summary>
	/// All waves of one stage, sorted by WaveNo once the Wave table is read.
	/// </summary>
	private Dictionary<int, List<WaveData>> m_waveDataTbl = new Dictionary<int, List<WaveData>>();
	private Dictionary<int, MonsterData> m_monsterDataTbl = new Dictionary<int, MonsterData>();
	private Dictionary<int, UITextData> m_uiTextDataTbl = new Dictionary<int, UITextData>();
	private Dictionary<int, BoxItemData> m_boxItemDataTbl = new Dictionary<int, BoxItemData>();
	/// <summary>
	/// These tables have no key; their users filter or search them whole.
	/// </summary>
	private List<GameEventData> m_gameEventDataList = new List<GameEventData>();
	private List<HelpData> m_helpDataList = new List<HelpData>();
	private List<ArchivementData> m_archivementDataList = new List<ArchivementData>();

	// Shop rows per MarketZoneType: [zone][0] the cash shop, [zone][1] the shop.
	private List<ShopItem>[,] m_shopItemLists = new List<ShopItem>[2, 2];

	/// <summary>
	/// Raised by one when a load falls on a day other than m_lastAttendDate (yyyyMMdd); both are
	/// kept in the Attend file.
	/// </summary>
	private int m_attendCount;
	private string m_lastAttendDate = string.Empty;

	// GameManager members kept in the SingleValue file.
	private static readonly string[] s_singleValueNames = {
		"TotalGold", "TotalSSEN", "BuySSENQty", "UpgradeLimit", "TutorialCleared", "InfinitiModeTryCount",
		"MonsterKillCount", "ItemBuyCount", "UnitSellCount", "CapsuleItemUseCount", "HeroSpecialSkillUseCount",
		"HeroBuffSkillUseCount", "NextWaveFunctionUseCount", "ClearFailCount", "HeroNotUseClearCount",
		"BoxItemDestroyCount", "GamePlayTime", "UnlockHardMode", "UnlockHeroSpecialSkill",
		"TakeEnchantStone1", "TakeEnchantStone2", "TakeEnchantStone3", "TakeGold3000", "ReviewAcceptState" };

	/// <summary>
	/// Indexed by the score mode given to GetStageScoreTable and SetStageScore: mode 0 uses the
	/// first file, and so on.
	/// </summary>
	private static readonly SaveFileName_Enum[] s_scoreFiles = {
		SaveFileName_Enum.NormalScore_Tbl, SaveFileName_Enum.InfiniteScore_Tbl, SaveFileName_Enum.SuddenDeathScore_Tbl };

	public static DataManager Instance
	{
		get
		{
			if (null == s_instance)
			{
				s_instance = FindObjectOfType(typeof(DataManager)) as DataManager;
				if (null == s_instance)
				{
					s_instance = new GameObject("DataManager").AddComponent<DataManager>();
				}
			}
			return s_instance;
		}
	}

	void Awake()
	{
		// Assigned before loading, so any code reached from LoadTables or LoadGameData that asks
		// for Instance gets this object and does not create a second one.
		s_instance = this;
		// Keeps the loaded tables and save state across scene loads.
		DontDestroyOnLoad(this);
		LoadTables();
		// Must follow LoadTables: it writes levels into the UnitData records and flags into the
		// ArchivementData records that LoadTables creates.
		LoadGameData();
	}

	/// <summary>
	/// Picks the text of the current language, English when neither Chinese form is set.
	/// </summary>
	public static string SelectText(string textCN, string textTW, string textEN)
	{
		// Simplified Chinese is tested first, so if both tests are true the CN text wins.
		if (GameManager.instance.isSimplifiedChinese())
			return textCN;
		else if (GameManager.instance.isTraditionalChinese())
			return textTW;
		else
			return textEN;
	}

	//	-------------------------
	//	Records (null for an unknown number)
	//	-------------------------
	public UnitData GetUnitData(int unitNo) { return Find(m_unitDataTbl, unitNo); }

	public ItemData GetItemData(int itemNo) { return Find(m_itemDataTbl, itemNo); }

	public SkillData GetSkillData(int skillNo) { return Find(m_skillDataTbl, skillNo); }

	public UpgradeData GetUpgradeData(int upgradeNo) { return Find(m_upgradeDataTbl, upgradeNo); }

	public StageData GetStageData(int stageNo) { return Find(m_stageDataTbl, stageNo); }

	public ThemeData GetThemeData(int themeNo) { return Find(m_themeDataTbl, themeNo); }

	/// <summary>
	/// The live dictionary, not a copy; changing it changes the manager's table.
	/// </summary>
	public Dictionary<int, ThemeData> ThemeDataList { get { return m_themeDataTbl; } }

	public MonsterData GetMonsterData(int monsterNo) { return Find(m_monsterDataTbl, monsterNo); }

	public UITextData GetUITextData(int textNo) { return Find(m_uiTextDataTbl, textNo); }

	public BoxItemData GetBoxItemData(int boxItemNo) { return Find(m_boxItemDataTbl, boxItemNo); }

	/// <summary>
	/// The number of records, not the highest box item number.
	/// </summary>
	public int BoxItemCount { get { return m_boxItemDataTbl.Count; } }

	/// <summary>
	/// The waves of a stage in order; an empty list for a stage without waves.
	/// </summary>
	public List<WaveData> GetWaveDataList(int stageNo)
	{
		List<WaveData> list = Find(m_waveDataTbl, stageNo);
		// A stage with no waves gets a new empty list on each call, so adding to it stores
		// nothing; a stage with waves gets the stored list itself.
		return list != null ? list : new List<WaveData>();
	}

	/// <summary>
	/// The dialogue lines of a stage shown at one EventPresentPostion_ (and wave, for wave starts),
	/// in their order; empty when the stage has none there.
	/// </summary>
	public GameEventDataList GetGameEventDataList(int stageNo, int position, int waveNo)
	{
		GameEventDataList list = new GameEventDataList();
		foreach (GameEventData data in m_gameEventDataList)
		{
			// The wave number is compared only at WAVE_START; at any other position every line of
			// the stage there is taken, whatever its WaveNo.
			if (data.StageNo == stageNo && data.Position == position
			    && (position != EventPresentPostion_.WAVE_START || data.WaveNo == waveNo))
				list.Add(data);
		}
		// Sorted by Order after filtering; List.Sort is not stable, so lines with equal Order may
		// come out in either order.
		list.Sort((a, b) => a.Order.CompareTo(b.Order));
		return list;
	}

	public List<HelpData> HelpDataList { get { return m_helpDataList; } }

	public List<ArchivementData> ArchivementDataList { get { return m_archivementDataList; } }

	//	-------------------------
	//	Shop
	//	-------------------------
	public List<ShopItem> CashShopItemList { get { return m_shopItemLists[ZoneIndex(), 0]; } }

	/// <summary>
	/// Both lists pick the zone on each access, so a language change switches lists without
	/// reloading.
	/// </summary>
	public List<ShopItem> ShopItemList { get { return m_shopItemLists[ZoneIndex(), 1]; } }

	public ShopItem GetCashShopItem(int itemNo)
	{
		return CashShopItemList.Find(item => item.ItemNum == itemNo);
	}

	/// <summary>
	/// The row of either list whose product id in the current store is productID, or null.
	/// </summary>
	public ShopItem GetShopItemByProductID(string productID)
	{
		// The cash-shop list is searched first, so a product id found in both lists returns the
		// cash-shop row.
		ShopItem shopItem = CashShopItemList.Find(item => item.ProductID == productID);
		if (shopItem == null)
			shopItem = ShopItemList.Find(item => item.ProductID == productID);
		return shopItem;
	}

	/// <summary>
	/// Product id in the current store of the item's cash-shop row, else of its shop row; null if
	/// the item is not sold.
	/// </summary>
	public string GetProductID(int itemNo)
	{
		ShopItem shopItem = GetCashShopItem(itemNo);
		if (shopItem == null)
			shopItem = ShopItemList.Find(item => item.ItemNum == itemNo);
		return shopItem != null ? shopItem.ProductID : null;
	}

	private int ZoneIndex()
	{
		// The enum value is used directly as the first index of the two-zone shop array, so the
		// Shop table's Zone column must use the same values.
		return GameManager.instance.isChinese() ? (int)MarketZoneType.Chinese : (int)MarketZoneType.Global;
	}

	//	-------------------------
	//	Counts the achievements read
	//	-------------------------
	/// <summary>
	/// Upgrade levels bought (upgrade, discount and skills) over every unit.
	/// </summary>
	public int GetUnitUpgradeCount()
	{
		// Sums over every record in the table, whatever else the game knows of the unit.
		int count = 0;
		foreach (UnitData unitData in m_unitDataTbl.Values)
			count += unitData.UpgradeCount;
		return count;
	}

	/// <summary>
	/// Upgrade levels bought over the units of one UnitKind_.
	/// </summary>
	public int GetUnitUpgradeCount(int kind)
	{
		int count = 0;
		foreach (UnitData unitData in m_unitDataTbl.Values)
		{
			if (unitData.Kind == kind)
				count += unitData.UpgradeCount;
		}
		return count;
	}

	/// <summary>
	/// The upgrade level reached by the units of one kind and attack type (their upgrade line).
	/// </summary>
	public int GetUnitUpgradeCount(int kind, int attackType)
	{
		// A maximum, not a sum: units of one kind and attack type form one line, whose level is
		// their highest UpgradeLevel. Levels 2 and 3 give 3; no match gives 0.
		int level = 0;
		foreach (UnitData unitData in m_unitDataTbl.Values)
		{
			if (unitData.Kind == kind && unitData.AttackType == attackType)
				level = Math.Max(level, unitData.UpgradeLevel);
		}
		return level;
	}

	/// <summary>
	/// How many units have a skill at the given level or above.
	/// </summary>
	public int GetSkillMastUnitCount(int skillLevel)
	{
		int count = 0;
		foreach (UnitData unitData in m_unitDataTbl.Values)
		{
			// A unit counts once even when several skills reach the level: skill levels 3, 1, 0
			// with skillLevel 3 add one.
			if (unitData.Skill1Level >= skillLevel || unitData.Skill2Level >= skillLevel || unitData.Skill3Level >= skillLevel)
				count++;
		}
		return count;
	}

	/// <summary>
	/// Days on which the game was started.
	/// </summary>
	public int GetAttendCount()
	{
		return m_attendCount;
	}

	//	-------------------------
	//	Save files
	//	-------------------------
	/// <summary>
	/// Writes every save file.
	/// </summary>
	public void SaveGameData()
	{
		GameManager gameManager = GameManager.instance;

		// Each call below replaces its whole file, one file after another, so an exception part
		// way leaves the earlier files new and the later ones as they were.
		SaveSingleValue();
		SaveSingleValue2();
		WriteNumbers(SaveFileName_Enum.UnlockThemes, gameManager.UnlockThemes);
		WriteNumbers(SaveFileName_Enum.UnlockHeros, gameManager.UnlockHeros);
		WriteNumbers(SaveFileName_Enum.UnlockUnits, gameManager.UnlockUnits);
		WriteItems(SaveFileName_Enum.ItemInventory, gameManager.ItemInventory);
		WriteItems(SaveFileName_Enum.CapsuleInventory, gameManager.CapsuleInventory);

		List<string> lines = new List<string>();
		foreach (UnitData unitData in m_unitDataTbl.Values)
		{
			// One line per unit: number, upgrade, discount and three skill levels, then a field
			// per equipped slot as slot:item:type:qty:rank. The item's tabs become colons so each
			// slot stays one tab field, which LoadGameData splits at ':' again.
			string line = Join(unitData.Number, unitData.UpgradeLevel, unitData.DiscountLevel,
			                   unitData.Skill1Level, unitData.Skill2Level, unitData.Skill3Level);
			foreach (KeyValuePair<int, InventoryItem> slot in unitData.EquipSlot)
				line += "\t" + slot.Key + ":" + ItemToText(slot.Value).Replace('\t', ':');
			lines.Add(line);
		}
		WriteFile(SaveFileName_Enum.UnitData, lines);

		for (int mode = 0; mode < s_scoreFiles.Length; mode++)
		{
			lines = new List<string>();
			foreach (StageScore score in gameManager.GetStageScoreTable(mode).Values)
				lines.Add(Join(score.StageNo, score.Life, score.PlayTime, score.Score));
			WriteFile(s_scoreFiles[mode], lines);
		}

		lines = new List<string>();
		foreach (KeyValuePair<int, int> pair in gameManager.MaxClearWaveCounts)
			lines.Add(Join(pair.Key, pair.Value));
		WriteFile(SaveFileName_Enum.MaxClearWaveCounts, lines);

		List<int> achieved = new List<int>();
		List<int> received = new List<int>();
		// Only the numbers of flagged achievements are stored; on load any achievement not listed
		// gets false.
		foreach (ArchivementData data in m_archivementDataList)
		{
			if (data.Achieved) achieved.Add(data.ArchivementNo);
			if (data.ItemReceived) received.Add(data.ArchivementNo);
		}
		WriteNumbers(SaveFileName_Enum.ArchivementData, achieved);
		WriteNumbers(SaveFileName_Enum.ArchivementItemReceived, received);

		WriteFile(SaveFileName_Enum.Attend, new List<string> { Join(m_lastAttendDate, m_attendCount) });
	}

	/// <summary>
	/// Writes GameManager's money, counters and flags.
	/// </summary>
	public void SaveSingleValue()
	{
		List<string> lines = new List<string>();
		foreach (string name in s_singleValueNames)
		{
			// Each name must be a public readable property of GameManager; for a name with no such
			// property GetProperty returns null and the call on it throws.
			object value = typeof(GameManager).GetProperty(name).GetValue(GameManager.instance, null);
			// Invariant culture writes decimals with '.', as the load parses them; bools and enums
			// are written by name, which is why the load parses enums with Enum.Parse.
			lines.Add(name + "\t" + Convert.ToString(value, CultureInfo.InvariantCulture));
		}
		WriteFile(SaveFileName_Enum.SingleValue, lines);
	}

	/// <summary>
	/// Writes the chosen language and SoundManager's switches.
	/// </summary>
	public void SaveSingleValue2()
	{
		SoundManager sound = SoundManager.Instance;
		// The bools are written as "True" or "False", which bool.Parse reads back in LoadGameData.
		WriteFile(SaveFileName_Enum.SingleValue2, new List<string> { "Language\t" + GameManager.instance.Language,
			"IsPlayBgm\t" + sound.IsPlayBgm, "IsPlayEffect\t" + sound.IsPlayEffect, "IsPlayVoice\t" + sound.IsPlayVoice, "IsVibrate\t" + sound.IsVibrate });
	}

	/// <summary>
	/// Reads every save file there is into this manager and GameManager, and counts today's
	/// attendance. Missing files leave the starting state.
	/// </summary>
	public void LoadGameData()
	{
		GameManager gameManager = GameManager.instance;

		foreach (string[] fields in ReadFile(SaveFileName_Enum.SingleValue))
		{
			PropertyInfo property = typeof(GameManager).GetProperty(fields[0]);
			// Convert.ChangeType does not turn a string into an enum type, so enum properties are
			// parsed by name instead.
			if (property.PropertyType.IsEnum)
				property.SetValue(gameManager, Enum.Parse(property.PropertyType, fields[1]), null);
			else
				property.SetValue(gameManager, Convert.ChangeType(fields[1], property.PropertyType, CultureInfo.InvariantCulture), null);
		}
		foreach (string[] fields in ReadFile(SaveFileName_Enum.SingleValue2))
		{
			// Any other name is taken as a bool property of SoundManager, as SaveSingleValue2
			// writes them.
			if (fields[0] == "Language")
				gameManager.Language = (LanguageType)Enum.Parse(typeof(LanguageType), fields[1]);
			else
				typeof(SoundManager).GetProperty(fields[0]).SetValue(SoundManager.Instance, bool.Parse(fields[1]), null);
		}

		// These refill GameManager's own lists in place and only when the file exists, so a
		// missing file keeps the lists' starting contents.
		ReadNumbers(SaveFileName_Enum.UnlockThemes, gameManager.UnlockThemes);
		ReadNumbers(SaveFileName_Enum.UnlockHeros, gameManager.UnlockHeros);
		ReadNumbers(SaveFileName_Enum.UnlockUnits, gameManager.UnlockUnits);
		ReadItems(SaveFileName_Enum.ItemInventory, gameManager.ItemInventory);
		ReadItems(SaveFileName_Enum.CapsuleInventory, gameManager.CapsuleInventory);

		foreach (string[] fields in ReadFile(SaveFileName_Enum.UnitData))
		{
			UnitData unitData = GetUnitData(ToInt(fields[0]));
			unitData.UpgradeLevel = ToInt(fields[1]);
			unitData.DiscountLevel = ToInt(fields[2]);
			unitData.Skill1Level = ToInt(fields[3]);
			unitData.Skill2Level = ToInt(fields[4]);
			unitData.Skill3Level = ToInt(fields[5]);
			// Cleared first, so the saved slots replace the starting equipment instead of joining
			// it.
			unitData.EquipSlot.Clear();
			for (int i = 6; i < fields.Length; i++)
			{
				// slot[0] is the slot key and slot[1..4] the item, read by TextToItem from index
				// 1: "2:501:3:1:0" puts item 501, type 3, qty 1, rank 0 in slot 2.
				string[] slot = fields[i].Split(':');
				unitData.EquipSlot[ToInt(slot[0])] = TextToItem(slot, 1);
			}
		}

		for (int mode = 0; mode < s_scoreFiles.Length; mode++)
		{
			// Modes follow the order of s_scoreFiles, the same order SaveGameData wrote them in.
			foreach (string[] fields in ReadFile(s_scoreFiles[mode]))
				gameManager.SetStageScore(ToInt(fields[0]), mode, ToInt(fields[1]), ToFloat(fields[2]), ToInt(fields[3]));
		}

		foreach (string[] fields in ReadFile(SaveFileName_Enum.MaxClearWaveCounts))
			gameManager.MaxClearWaveCounts[ToInt(fields[0])] = ToInt(fields[1]);

		List<int> achieved = new List<int>();
		List<int> received = new List<int>();
		ReadNumbers(SaveFileName_Enum.ArchivementData, achieved);
		ReadNumbers(SaveFileName_Enum.ArchivementItemReceived, received);
		foreach (ArchivementData data in m_archivementDataList)
		{
			// Every achievement is set from the lists, so one absent from the file becomes false
			// even if it was true before this load; with no files, all become false.
			data.Achieved = achieved.Contains(data.ArchivementNo);
			data.ItemReceived = received.Contains(data.ArchivementNo);
		}

		foreach (string[] fields in ReadFile(SaveFileName_Enum.Attend))
		{
			// With several lines, the last one wins.
			m_lastAttendDate = fields[0];
			m_attendCount = ToInt(fields[1]);
		}
		string today = DateTime.Now.ToString("yyyyMMdd");
		// Two loads on the same day count once. A saved count of 5 with an earlier date becomes 6,
		// though the new count reaches the file only at the next SaveGameData.
		if (m_lastAttendDate != today)
		{
			m_lastAttendDate = today;
			m_attendCount++;
		}
	}

	private string SavePath(SaveFileName_Enum file)
	{
		// The file name is the enum member's name, with no extension.
		return Path.Combine(Application.persistentDataPath, file.ToString());
	}

	private void WriteFile(SaveFileName_Enum file, List<string> lines)
	{
		// Created before every write, so the first save works even when the folder does not exist
		// yet.
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllLines(SavePath(file), lines.ToArray());
	}

	/// <summary>
	/// The file's lines split at tabs; none when the file was never written.
	/// </summary>
	private List<string[]> ReadFile(SaveFileName_Enum file)
	{
		List<string[]> rows = new List<string[]>();
		// Blank lines are skipped, so a file holding nothing or only blank lines gives no rows.
		if (File.Exists(SavePath(file)))
		{
			foreach (string line in File.ReadAllLines(SavePath(file)))
			{
				if (line.Length > 0)
					rows.Add(line.Split('\t'));
			}
		}
		return rows;
	}

	private void WriteNumbers(SaveFileName_Enum file, List<int> numbers)
	{
		WriteFile(file, numbers.ConvertAll(number => number.ToString()));
	}

	/// <summary>
	/// Replaces the list's numbers with the file's, if the file was written.
	/// </summary>
	private void ReadNumbers(SaveFileName_Enum file, List<int> numbers)
	{
		// Checked here as well as in ReadFile: a missing file leaves the list as it is, while an
		// existing empty file clears it.
		if (!File.Exists(SavePath(file)))
			return;
		numbers.Clear();
		foreach (string[] fields in ReadFile(file))
			numbers.Add(ToInt(fields[0]));
	}

	private void WriteItems(SaveFileName_Enum file, List<InventoryItem> items)
	{
		WriteFile(file, items.ConvertAll(item => ItemToText(item)));
	}

	private void ReadItems(SaveFileName_Enum file, List<InventoryItem> items)
	{
		if (!File.Exists(SavePath(file)))
			return;
		items.Clear();
		foreach (string[] fields in ReadFile(file))
			items.Add(TextToItem(fields, 0));
	}

	private string ItemToText(InventoryItem item)
	{
		// Four tab-separated fields, in the order TextToItem reads from start to start + 3.
		return Join(item.ItemNum, item.ItemType, item.Qty, item.UpgradeRank);
	}

	private InventoryItem TextToItem(string[] fields, int start)
	{
		// start is 0 for an inventory line and 1 for an equip slot, whose first field is the slot
		// key.
		InventoryItem item = new InventoryItem();
		item.ItemNum = ToInt(fields[start]);
		item.ItemType = ToInt(fields[start + 1]);
		item.Qty = ToInt(fields[start + 2]);
		item.UpgradeRank = ToInt(fields[start + 3]);
		return item;
	}

	private static string Join(params object[] values)
	{
		string[] texts = new string[values.Length];
		for (int i = 0; i < values.Length; i++)
			texts[i] = Convert.ToString(values[i], CultureInfo.InvariantCulture);
		return string.Join("\t", texts);
	}

	//	-------------------------
	//	Tables
	//	-------------------------
	private void LoadTables()
	{
		ReadTable("Unit", row => m_unitDataTbl.Add(Int(row, "Number"), new UnitData(
			Int(row, "Number"), Int(row, "Kind"), Int(row, "AttackType"), Int(row, "AttackAttribute"), Int(row, "SkillLevel"),
			row["NameCN"], row["NameTW"], row["NameEN"])));
		// Looks the unit up with the indexer, so a UnitNo missing from the Unit table throws; the
		// same holds for each level table below.
		ReadTable("UnitLevel", row => m_unitDataTbl[Int(row, "UnitNo")].AddLevelData(new UnitLevelData(
			Int(row, "Level"), Float(row, "AttackPower"), Float(row, "AttackRange"), Float(row, "AttackSpeed"),
			Int(row, "Price"), Int(row, "SellPrice"), Int(row, "ClassChangeAvantage"))));

		ReadTable("Item", row => m_itemDataTbl.Add(Int(row, "Number"), new ItemData(
			Int(row, "Number"), Int(row, "ItemType"), Int(row, "UseType"),
			Array.ConvertAll(Split(row["OptionTypes"]), ToInt), Int(row, "SellPrice"),
			row["NameCN"], row["NameTW"], row["NameEN"], row["DescriptionCN"], row["DescriptionTW"], row["DescriptionEN"])));
		ReadTable("ItemLevel", row => m_itemDataTbl[Int(row, "ItemNo")].AddLevelData(new ItemLevelData(
			Int(row, "Level"), Array.ConvertAll(Split(row["OptionValues"]), ToFloat))));

		ReadTable("Skill", row => m_skillDataTbl.Add(Int(row, "Number"), new SkillData(Int(row, "Number"),
			row["NameCN"], row["NameTW"], row["NameEN"], row["DescriptionCN"], row["DescriptionTW"], row["DescriptionEN"])));
		ReadTable("SkillLevel", row => m_skillDataTbl[Int(row, "SkillNo")].AddLevelData(new SkillLevelData(
			Int(row, "Level"), Float(row, "Value1"), Float(row, "Value2"), Float(row, "Value3"), Float(row, "Value4"), Int(row, "Price"))));

		ReadTable("Upgrade", row => m_upgradeDataTbl.Add(Int(row, "Number"), new UpgradeData(Int(row, "Number"),
			row["NameCN"], row["NameTW"], row["NameEN"], row["DescriptionCN"], row["DescriptionTW"], row["DescriptionEN"])));
		ReadTable("UpgradeLevel", row => m_upgradeDataTbl[Int(row, "UpgradeNo")].AddLevelData(new UpgradeLevelData(
			Int(row, "Level"), Float(row, "AttackPower"), Float(row, "AttackSpeed"), Float(row, "AttackRange"),
			Int(row, "DiscountPrice"), Int(row, "Price"))));

		ReadTable("Theme", row => m_themeDataTbl.Add(Int(row, "ThemeNum"), new ThemeData(
			Int(row, "ThemeNum"), Int(row, "StartStage"), Int(row, "StageQty"), row["NameCN"], row["NameTW"], row["NameEN"])));
		ReadTable("Stage", row => m_stageDataTbl.Add(Int(row, "Number"), new StageData(
			Int(row, "Number"), Int(row, "ThemeNo"), Int(row, "Type"))));
		// Waves are grouped per stage as rows arrive, in any file order, and sorted by WaveNo just
		// after.
		ReadTable("Wave", row => {
			int stageNo = Int(row, "StageNo");
			if (!m_waveDataTbl.ContainsKey(stageNo))
				m_waveDataTbl.Add(stageNo, new List<WaveData>());
			m_waveDataTbl[stageNo].Add(new WaveData(stageNo, Int(row, "WaveNo"), Int(row, "MonsterNo"),
				Int(row, "MonsterQty"), Float(row, "Interval")));
		});
		foreach (List<WaveData> waves in m_waveDataTbl.Values)
			waves.Sort((a, b) => a.WaveNo.CompareTo(b.WaveNo));
		ReadTable("Monster", row => m_monsterDataTbl.Add(Int(row, "Number"), new MonsterData(
			Int(row, "Number"), Int(row, "Type"), Int(row, "Level"), Float(row, "Hp"), Float(row, "MoveSpeed"),
			Int(row, "ResistShortPhysical"), Int(row, "ResistLongPhysical"), Int(row, "ResistMagic"),
			Int(row, "DropSoul"), Int(row, "DropMana"), row["ResourceName"], row["NameCN"], row["NameTW"], row["NameEN"])));

		ReadTable("UIText", row => m_uiTextDataTbl.Add(Int(row, "Number"), new UITextData(
			Int(row, "Number"), row["TextCN"], row["TextTW"], row["TextEN"])));
		ReadTable("BoxItem", row => m_boxItemDataTbl.Add(Int(row, "Number"), new BoxItemData(
			Int(row, "Number"), row["Name"], Float(row, "Life"), Int(row, "Soul"), Int(row, "Mana"), Int(row, "Gold"))));
		ReadTable("GameEvent", row => m_gameEventDataList.Add(new GameEventData(
			Int(row, "StageNo"), Int(row, "Position"), Int(row, "WaveNo"), Int(row, "Order"),
			Int(row, "TalkUnitNo"), Int(row, "TalkUnitDirection"), row["TextCN"], row["TextTW"], row["TextEN"], Int(row, "RewardNo"))));
		ReadTable("Help", row => m_helpDataList.Add(new HelpData(Int(row, "Number"),
			row["SubjectCN"], row["SubjectTW"], row["SubjectEN"], row["DescriptionCN"], row["DescriptionTW"], row["DescriptionEN"])));
		ReadTable("Archivement", row => m_archivementDataList.Add(new ArchivementData(Int(row, "Number"),
			row["SubjectCN"], row["SubjectTW"], row["SubjectEN"], row["DescriptionCN"], row["DescriptionTW"], row["DescriptionEN"],
			Int(row, "OpenPrice"), Int(row, "ItemNo1"), Int(row, "ItemQty1"), Int(row, "ItemNo2"), Int(row, "ItemQty2"),
			Int(row, "Type"), false, false)));

		// Both zones get both lists even with no Shop rows for them, so the shop getters never
		// return null.
		for (int zone = 0; zone < 2; zone++)
		{
			m_shopItemLists[zone, 0] = new List<ShopItem>();
			m_shopItemLists[zone, 1] = new List<ShopItem>();
		}
		ReadTable("Shop", row => {
			ShopItem item = new ShopItem();
			item.ItemNum = Int(row, "ItemNum");
			item.Qty = Int(row, "Qty");
			item.Kind = Int(row, "Kind");
			item.UpgradeRank = Int(row, "UpgradeRank");
			item.PriceApple = Float(row, "PriceApple");
			item.PriceGooglePlay = Float(row, "PriceGooglePlay");
			item.PriceChinese = Float(row, "PriceChinese");
			// Empty product-id cells become null, not empty strings.
			item.PidApple = Text(row, "PidApple");
			item.PidGooglePlay = Text(row, "PidGooglePlay");
			item.PidChinese = Text(row, "PidChinese");
			// Only 1 shows the row; any other number hides it.
			item.Show = Int(row, "Show") == 1;
			// Zone and List index the 2-by-2 array directly, so each must be 0 or 1 or the array
			// access throws.
			m_shopItemLists[Int(row, "Zone"), Int(row, "List")].Add(item);
		});
	}

	/// <summary>
	/// Calls reader with each row of Resources/Data/&lt;name&gt;, as column name to text.
	/// </summary>
	public static void ReadTable(string name, Action<Dictionary<string, string>> reader)
	{
		TextAsset textAsset = Resources.Load("Data/" + name) as TextAsset;
		// Splits at CRLF or LF and drops empty lines, so blank lines anywhere are ignored and the
		// first non-empty line is the header.
		string[] lines = textAsset.text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
		string[] header = lines[0].Split('\t');
		for (int i = 1; i < lines.Length; i++)
		{
			string[] fields = lines[i].Split('\t');
			Dictionary<string, string> row = new Dictionary<string, string>();
			for (int j = 0; j < header.Length; j++)
				row[header[j]] = j < fields.Length ? fields[j] : string.Empty;
			reader(row);
		}
	}

	private static T Find<T>(Dictionary<int, T> table, int number) where T : class
	{
		T value;
		// TryGetValue leaves value null when the number is absent.
		table.TryGetValue(number, out value);
		return value;
	}

	private static string[] Split(string list)
	{
		return list.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// The column's text, null when empty.
	/// </summary>
	private static string Text(Dictionary<string, string> row, string column)
	{
		// The indexer throws for a column the table does not have.
		return row[column].Length > 0 ? row[column] : null;
	}

	private static int Int(Dictionary<string, string> row, string column) { return ToInt(row[column]); }

	private static float Float(Dictionary<string, string> row, string column) { return ToFloat(row[column]); }

	/// <summary>
	/// int.Parse with no number styles rejects "1,000" and "1.5"; table and save integers must be
	/// plain digits with an optional sign.
	/// </summary>
	private static int ToInt(string text) { return int.Parse(text, CultureInfo.InvariantCulture); }

	private static float ToFloat(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
}
