/*
 * Models one achievement: its number, texts in three languages, open price, two reward slots,
 * type, and the achieved and itemReceived flags. Ratio turns counters read from GameManager and
 * DataManager into a whole percentage for the achievement's number. Reward tests the same counters
 * against a threshold and, the first time it is met, sets achieved and shows a popup. ReceiveItem
 * pays out the reward slots once, marks them paid and saves. Among these methods, Reward is the
 * one that sets achieved and ReceiveItem the one that sets itemReceived. All progress logic is
 * keyed on archivementNo, so a number outside 1 to 59 reports 0 and never completes.
 */
using UnityEngine;
using System.Collections.Generic;


public class ArchivementData {
	private int archivementNo;
	private string subjectEN;
	private string subjectCN;
	private string subjectTW;
	private string descriptionEN;
	private string descriptionCN;
	private string descriptionTW;
	private int openPrice;
	/// <summary>
	/// Reward item numbers and quantities are parallel lists: entry i of one pairs with entry i of
	/// the other, and ReceiveItem reads the quantity at the same position it has reached in the
	/// number list.
	/// </summary>
	private List<int> rewardItemNos = new List<int>();
	private List<int> rewardItemQtys = new List<int>();
	private int type;

	/// <summary>
	/// Set by Reward once the condition for archivementNo holds; Reward checks it first, so the
	/// popup fires only once per instance.
	/// </summary>
	private bool achieved;
	/// <summary>
	/// Set by ReceiveItem after paying out; while true, a further ReceiveItem call only shows the
	/// already-paid message.
	/// </summary>
	private bool itemReceived;

	/// <summary>
	/// Leaves both reward lists empty, so ReceiveItem pays nothing until Init runs or the lists are
	/// assigned.
	/// </summary>
	public ArchivementData() {}

	/// <summary>
	/// Text arguments come in simplified Chinese, traditional Chinese, then English order, which
	/// differs from the field order; passing them in another order swaps the languages shown.
	/// </summary>
	public ArchivementData(int archivementNo, 
	                              string subjectCN, string subjectTW, string subjectEN, 
	                              string descriptionCN, string descriptionTW, string descriptionEN,
	                              int openPrice, int itemNo1, int itemQty1,  int itemNo2, int itemQty2,
	                              int type, bool achieved, bool itemReceived) {
		Init(archivementNo, subjectCN, subjectTW, subjectEN, 
		     descriptionCN, descriptionTW, descriptionEN, 
		     openPrice, itemNo1, itemQty1, itemNo2, itemQty2, type, achieved, itemReceived);
	}

	public int ArchivementNo {
		set {archivementNo = value;}
		get {return archivementNo;}
	}

	/// <summary>
	/// Re-reads the language flags on every access, so the result follows a language switch without
	/// rebuilding the object. Simplified Chinese is checked first, then traditional, and any other
	/// language falls back to English.
	/// </summary>
	public string Subject {
		get {
			if(GameManager.instance.isSimplifiedChinese()) 
				return subjectCN;
			else if(GameManager.instance.isTraditionalChinese()) 
				return subjectTW;
			else 
				return subjectEN;
		}
	}

	public string SubjectEN {
		set {subjectEN = value;}
		get {return subjectEN;}
	}
	
	public string SubjectCN {
		set {subjectCN = value;}
		get {return subjectCN;}
	}
	
	public string SubjectTW {
		set {subjectTW = value;}
		get {return subjectTW;}
	}

	/// <summary>
	/// Uses the same language choice as Subject, applied to the description variants.
	/// </summary>
	public string Description {
		get {
			if(GameManager.instance.isSimplifiedChinese())
				return descriptionCN;
			else if(GameManager.instance.isTraditionalChinese())
				return descriptionTW;
			else
				return descriptionEN;
		}
	}

	public string DescriptionEN {
		set {descriptionEN = value;}
		get {return descriptionEN;}
	}
	public string DescriptionCN {
		set {descriptionCN = value;}
		get {return descriptionCN;}
	}
	public string DescriptionTW {
		set {descriptionTW = value;}
		get {return descriptionTW;}
	}

	public int OpenPrice {
		set {openPrice = value;}
		get {return openPrice;}
	}

	/// <summary>
	/// The setter stores the caller's list reference and the getter returns the live list, so edits
	/// through either change what ReceiveItem pays. Keep it at least as long as RewardItemQtys
	/// requires.
	/// </summary>
	public List<int> RewardItemNos {
		set {rewardItemNos = value;}
		get {return rewardItemNos;}
	}

	public List<int> RewardItemQtys {
		set {rewardItemQtys = value;}
		get {return rewardItemQtys;}
	}

	public int Type {
		set {type = value;}
		get {return type;}
	}
	public bool Achieved {
		set {achieved = value;}
		get {return achieved;}
	}

	public bool ItemReceived {
		set {itemReceived = value;}
		get {return itemReceived;}
	}

	/// <summary>
	/// Fills every field, but the two reward slots are appended to the existing lists rather than
	/// replacing them. Calling Init twice on one instance therefore leaves four entries, and
	/// ReceiveItem pays all four.
	/// </summary>
	public void Init(int archivementNo, 
	                 string subjectCN, string subjectTW, string subjectEN, 
	                 string descriptionCN, string descriptionTW, string descriptionEN,
	                 int openPrice, int itemNo1, int itemQty1,  int itemNo2, int itemQty2,
	                 int type, bool achieved, bool itemReceived) {
		this.archivementNo = archivementNo;
		this.subjectCN = subjectCN;
		this.subjectTW = subjectTW;
		this.subjectEN = subjectEN;

		this.descriptionCN = descriptionCN;
		this.descriptionTW = descriptionTW;
		this.descriptionEN = descriptionEN;

		this.openPrice = openPrice;

		rewardItemNos.Add(itemNo1);
		rewardItemNos.Add(itemNo2);
		
		rewardItemQtys.Add(itemQty1);
		rewardItemQtys.Add(itemQty2);
		this.type = type;
		this.achieved = achieved;
		this.itemReceived = itemReceived;
	}

	/// <summary>
	/// Pays each reward slot and marks the achievement paid. The only check is itemReceived;
	/// achieved is not read here.
	/// </summary>
	public void ReceiveItem() {
		if(!itemReceived) {
			int index = 0;
			// index follows the position in rewardItemNos so the matching quantity can be read. It
			// advances for every entry, skipped ones included, which keeps the two lists aligned.
			foreach(int itemNo in rewardItemNos) {
				// Slots numbered 0 or below are skipped, and their quantity is never read.
				if(itemNo > 0) {
					// Throws ArgumentOutOfRangeException if RewardItemQtys has fewer entries than
					// RewardItemNos.
					int qty = rewardItemQtys[index];
					
					// Item number 1000 is added straight to GameManager.TotalGold instead of the
					// inventory; for example, a slot of (1000, 500) raises TotalGold by 500.
					if(itemNo == 1000) {
						GameManager.instance.TotalGold += qty;
					}
					else {
						// Any other number is looked up through DataManager, copied into a new
						// InventoryItem with the slot's quantity, and passed to
						// GameManager.AddInventoryItem.
						ItemData itemData = DataManager.Instance.GetItemData(itemNo);
						InventoryItem inventoryItem = new InventoryItem();
						// Earrings, necklaces and rings start at upgrade rank 1; every other item
						// type starts at 0.
						if(itemData.ItemType == ItemType_.Earring 
						   || itemData.ItemType == ItemType_.Necklace
						   || itemData.ItemType == ItemType_.Ring)
							inventoryItem.UpgradeRank = 1;
						else
							inventoryItem.UpgradeRank = 0;
						
						inventoryItem.ItemNum = itemData.Number;
						inventoryItem.ItemType = itemData.ItemType;
						inventoryItem.Qty = qty;
						
						int resultCode = GameManager.instance.AddInventoryItem(inventoryItem);
					}
				}
				index++;
			}
			// The flag is set only after the loop finishes, then SaveGameData is called. Because
			// of this order, an exception inside the loop leaves itemReceived false.
			itemReceived = true;
			DataManager.Instance.SaveGameData();
			
			// The success text is UI text entry 1, shown in the center popup.
			GameManager.instance.AchievementEventPopup(DataManager.Instance.GetUITextData(1).Text, AchievementEventPopupViewMode_Enum.CENTER);
		}
		else {
			// Unlike the success path, this message is a literal and does not change with the
			// language setting.
			GameManager.instance.AchievementEventPopup("Challenges of compensation has been paid already.", AchievementEventPopupViewMode_Enum.CENTER);
		}
	}

	/// <summary>
	/// Divides in float, multiplies by 100 and truncates toward zero, with no clamping: 250 of 500
	/// gives 50, 499 of 500 gives 99, and 750 of 500 gives 150. Every call site passes a nonzero
	/// constant as max.
	/// </summary>
	private int ConvertRatio(int current, int max) {
		float ratio = (float)current / max * 100;

		return (int)ratio;
	}

	/// <summary>
	/// Returns progress toward this archivementNo as a whole percentage, reading the counter Reward
	/// tests. Numbers without a case, and 33 to 37, return 0.
	/// </summary>
	public int Ratio() {
		int ratio = 0;
		// For most numbers, the max passed here equals the threshold Reward checks, so 100 is
		// reached exactly when Reward would complete the achievement. Changing one of the two
		// means changing the other.
		switch(archivementNo) {
		case 1: 
			ratio = ConvertRatio(GameManager.instance.MonsterKillCount, 500);
			break;
		case 2: 
			ratio = ConvertRatio(GameManager.instance.MonsterKillCount, 1000);
			break;
		case 3: 
			ratio = ConvertRatio(GameManager.instance.MonsterKillCount, 5000);
			break;
		case 4: 
			ratio = ConvertRatio(GameManager.instance.MonsterKillCount, 10000);
			break;
		case 5: 
			ratio = ConvertRatio(GameManager.instance.MonsterKillCount, 50000);
			break;

		case 6: 
			ratio = ConvertRatio(GameManager.instance.ClearFailCount, 10);
			break;
		case 7: 
			ratio = ConvertRatio(GameManager.instance.ClearFailCount, 50);
			break;
		
		case 8: 
			ratio = ConvertRatio(GameManager.instance.ItemBuyCount, 20);
			break;		
		case 9: 
			ratio = ConvertRatio(GameManager.instance.ItemBuyCount, 100);
			break;
		case 10: 
			ratio = ConvertRatio(GameManager.instance.ItemBuyCount, 200);
			break;
		
		case 11: 
			ratio = ConvertRatio(GameManager.instance.CapsuleItemUseCount, 50);
			break;
		case 12: 
			ratio = ConvertRatio(GameManager.instance.BoxItemDestroyCount, 50);
			break;

		case 13: 
			ratio = ConvertRatio(DataManager.Instance.GetAttendCount(), 5);
			break;
		case 14: 
			ratio = ConvertRatio(DataManager.Instance.GetAttendCount(), 10);
			break;
		case 15: 
			ratio = ConvertRatio(GameManager.instance.GetPerfectScoreCount(0), 10);
			break;
		case 16: 
			ratio = ConvertRatio(GameManager.instance.GetPerfectScoreCount(0), 30);
			break;

		case 17: 
			ratio = ConvertRatio(GameManager.instance.HeroNotUseClearCount, 10);
			break;
		
		// Cases 18 to 20 measure GetScoreCount with argument pairs 0 and 15, 15 and 30, and 30 and
		// 45 against 15. Reward instead completes them by checking GetStageScore.
		case 18: 
			ratio = ConvertRatio(GameManager.instance.GetScoreCount(0, 0, 15), 15);
			break;
		case 19: 
			// Cases 19 and 20 report 0 until SearchUnlockTheme confirms the named theme, whatever
			// the score count is.
			if(GameManager.instance.SearchUnlockTheme(ThemeType.Blanove))
				ratio = ConvertRatio(GameManager.instance.GetScoreCount(0, 15, 30), 15);
			else
				ratio = 0;
			break;
		case 20: 
			if(GameManager.instance.SearchUnlockTheme(ThemeType.Hakron))
				ratio = ConvertRatio(GameManager.instance.GetScoreCount(0, 30, 45), 15);
			else
				ratio = 0;
			break;

		case 21: 
			ratio = ConvertRatio(GameManager.instance.GetScoreCount(2), 40);
			break;

		case 22: 
			// Play time is divided by 3600 and truncated to a whole number before scaling: 27000
			// gives 7.5, then 7, then 70.
			float playTime = GameManager.instance.GamePlayTime / 3600f;
			ratio = ConvertRatio((int)playTime, 10);
			break;
		
		case 23: 
			ratio = ConvertRatio(GameManager.instance.HeroSpecialSkillUseCount, 50);
			break;
		case 24: 
			ratio = ConvertRatio(GameManager.instance.HeroSpecialSkillUseCount, 100);
			break;
		
		case 25: 
			ratio = ConvertRatio(GameManager.instance.HeroBuffSkillUseCount, 50);
			break;
		case 26: 
			ratio = ConvertRatio(GameManager.instance.HeroBuffSkillUseCount, 100);
			break;
			
		case 27: 
			ratio = ConvertRatio(GameManager.instance.BuySSENQty, 100);
			break;
		case 28: 
			ratio = ConvertRatio(GameManager.instance.BuySSENQty, 500);
			break;
		case 29: 
			ratio = ConvertRatio(GameManager.instance.BuySSENQty, 1000);
			break;

		case 30: 
			ratio = ConvertRatio(GameManager.instance.TotalGold, 10000);
			break;
		case 31: 
			ratio = ConvertRatio(GameManager.instance.TotalGold, 100000);
			break;
		case 32: 
			ratio = ConvertRatio(GameManager.instance.TotalGold, 1000000);
			break;

		
		// Cases 33 to 37 have no progress measure and stay at 0, while Reward completes them from
		// ranking grades.
		case 33: 
			break;
		case 34: 
			break;
		case 35: 
			break;
		case 36: 
			break;
		case 37: 
			break;

		case 38: 
			ratio = ConvertRatio(GameManager.instance.NextWaveFunctionUseCount, 596);
			break;

		case 39: 
			ratio = ConvertRatio(DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Normal, UnitAttackType_.Sword), 10);			
			break;
		case 40: 
			ratio = ConvertRatio(DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Normal, UnitAttackType_.Sword), 20);			
			break;
		case 41: 
			ratio = ConvertRatio(DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Normal, UnitAttackType_.Bow), 10);			
			break;
		case 42: 
			ratio = ConvertRatio(DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Normal, UnitAttackType_.Bow), 20);			
			break;
		case 43: 
			ratio = ConvertRatio(DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Normal, UnitAttackType_.Magic), 10);			
			break;
		case 44: 
			ratio = ConvertRatio(DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Normal, UnitAttackType_.Magic), 20);			
			break;
		case 45: 
			ratio = ConvertRatio(DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Hero), 10);
			break;
		case 46: 
			ratio = ConvertRatio(DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Hero), 30);
			break;
		case 47: 
			ratio = ConvertRatio(DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Hero), 50);
			break;
			
		case 48: 
			// A max of 1 makes the result either 0 or at least 100: a count of 0 gives 0, 1 gives
			// 100, and 2 gives 200.
			ratio = ConvertRatio(DataManager.Instance.GetSkillMastUnitCount(20), 1);
			break;
			
		case 49: 
			ratio = ConvertRatio(DataManager.Instance.GetUnitUpgradeCount(), 100);
			break;
		
		case 50: 
			ratio = ConvertRatio(GameManager.instance.UnitSellCount, 100);
			break;

		case 51: 
			ratio = ConvertRatio(GameManager.instance.GetMaxClearWaveCount(ModeType.WORLD_RANK), 77);
			break;
		case 52:
			ratio = ConvertRatio(GameManager.instance.GetMaxClearWaveCount(ModeType.WORLD_RANK), 123);
			break;
			
		case 53:
			ratio = ConvertRatio(GameManager.instance.InfinitiModeTryCount, 10);
			break;
		case 54:
			ratio = ConvertRatio(GameManager.instance.InfinitiModeTryCount, 50);
			break;
		case 55:
			ratio = ConvertRatio(GameManager.instance.InfinitiModeTryCount, 100);
			break;
			
		case 56:
			ratio = ConvertRatio(GameManager.instance.GetScoreCount(2), 10);
			break;
		case 57:
			ratio = ConvertRatio(GameManager.instance.GetScoreCount(2), 20);
			break;
		case 58:
			ratio = ConvertRatio(GameManager.instance.GetScoreCount(2), 30);
			break;
		case 59:
			ratio = ConvertRatio(GameManager.instance.GetScoreCount(2), 45);
			break;
		}

		return ratio;
	}

	/// <summary>
	/// Checks the completion condition for archivementNo. The first time it holds while achieved is
	/// false, this sets achieved and shows the formatted text in a top popup. No save call is made
	/// here.
	/// </summary>
	public void Reward() {
		// Uses UI text entry 19 as a format string with the localized Subject as argument {0}. It
		// is built on every call, even when nothing completes.
		string descri = string.Format(DataManager.Instance.GetUITextData(19).Text, Subject);
	
		switch(archivementNo) {
		case 1: 
			// Because !achieved is tested first and && short-circuits, a completed achievement
			// neither re-reads its counter nor repeats the popup.
			if(!achieved && GameManager.instance.MonsterKillCount >= 500) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 2: 
			if(!achieved && GameManager.instance.MonsterKillCount >= 1000) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 3: 
			if(!achieved && GameManager.instance.MonsterKillCount >= 5000) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 4: 
			if(!achieved && GameManager.instance.MonsterKillCount >= 10000) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 5: 
			if(!achieved && GameManager.instance.MonsterKillCount >= 50000) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;

		case 6: 
			if(!achieved && GameManager.instance.ClearFailCount >= 10) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 7: 
			if(!achieved && GameManager.instance.ClearFailCount >= 50) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		
		case 8: 
			if(!achieved && GameManager.instance.ItemBuyCount >= 20) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;		
		case 9: 
			if(!achieved && GameManager.instance.ItemBuyCount >= 100) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 10: 
			if(!achieved && GameManager.instance.ItemBuyCount >= 200) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		
		case 11: 
			if(!achieved && GameManager.instance.CapsuleItemUseCount >= 50) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 12: 
			if(!achieved && GameManager.instance.BoxItemDestroyCount >= 50) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;

		case 13: 
			if(!achieved && DataManager.Instance.GetAttendCount() >= 5) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 14: 
			if(!achieved && DataManager.Instance.GetAttendCount() >= 10) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 15: 
			if(!achieved && GameManager.instance.GetPerfectScoreCount(0) >= 10) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 16: 
			if(!achieved && GameManager.instance.GetPerfectScoreCount(0) >= 30) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;

		case 17: 
			if(!achieved && GameManager.instance.HeroNotUseClearCount >= 10) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		
		case 18: 
			// Cases 18 to 20 complete once GetStageScore(15, 0), (30, 0) or (45, 0) returns
			// non-null, whatever the score count Ratio shows.
			if(!achieved && GameManager.instance.GetStageScore(15, 0) != null) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 19: 
			if(!achieved && GameManager.instance.GetStageScore(30, 0) != null) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 20: 
			if(!achieved && GameManager.instance.GetStageScore(45, 0) != null) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		
		case 21: 
			if(!achieved && GameManager.instance.GetScoreCount(2) >= 40) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;

		case 22: 
			// The hours are compared as a float, so this fires at exactly 10, the same point where
			// Ratio's truncated value reaches 100.
			float playTime = GameManager.instance.GamePlayTime / 3600f;
			if(!achieved && playTime >= 10) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		
		case 23: 
			if(!achieved && GameManager.instance.HeroSpecialSkillUseCount >= 50) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 24: 
			if(!achieved && GameManager.instance.HeroSpecialSkillUseCount >= 100) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		
		case 25: 
			if(!achieved && GameManager.instance.HeroBuffSkillUseCount >= 50) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 26: 
			if(!achieved && GameManager.instance.HeroBuffSkillUseCount >= 100) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
			
		case 27: 
			if(!achieved && GameManager.instance.BuySSENQty >= 100) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 28: 
			if(!achieved && GameManager.instance.BuySSENQty >= 500) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 29: 
			if(!achieved && GameManager.instance.BuySSENQty >= 1000) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;

		case 30: 
			if(!achieved && GameManager.instance.TotalGold >= 10000) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 31: 
			if(!achieved && GameManager.instance.TotalGold >= 100000) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 32: 
			if(!achieved && GameManager.instance.TotalGold >= 1000000) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;

		
		case 33: 
			// Ranking cases need a grade above 0 and at most a limit: 500, 300, 100 and 10 for
			// arguments 1, 2, 3 and 6. For example, grade 250 under argument 2 completes case 34,
			// but grade 0 never qualifies.
			if(!achieved && GameManager.instance.GetMyRankingGradeAll(1) > 0 
			   && GameManager.instance.GetMyRankingGradeAll(1) <= 500) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 34: 
			if(!achieved && GameManager.instance.GetMyRankingGradeAll(2) > 0 
			   && GameManager.instance.GetMyRankingGradeAll(2) <= 300) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 35: 
			if(!achieved && GameManager.instance.GetMyRankingGradeAll(3) > 0 
			   && GameManager.instance.GetMyRankingGradeAll(3) <= 100) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 36: 
			if(!achieved && GameManager.instance.GetMyRankingGradeAll(6) > 0 
			   && GameManager.instance.GetMyRankingGradeAll(6) <= 10) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 37: 
			// Case 37 alone requires the grade for argument 9 to be exactly 1.
			if(!achieved && GameManager.instance.GetMyRankingGradeAll(9) == 1) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;

		case 38: 
			if(!achieved && GameManager.instance.NextWaveFunctionUseCount >= 596) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;

		case 39: 
			if(!achieved && DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Normal, UnitAttackType_.Sword) >= 10) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 40: 
			if(!achieved && DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Normal, UnitAttackType_.Sword) >= 20) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 41: 
			if(!achieved && DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Normal, UnitAttackType_.Bow) >= 10) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 42: 
			if(!achieved && DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Normal, UnitAttackType_.Bow) >= 20) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 43: 
			if(!achieved && DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Normal, UnitAttackType_.Magic) >= 10) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 44: 
			if(!achieved && DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Normal, UnitAttackType_.Magic) >= 20) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 45: 
			if(!achieved && DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Hero) >= 10) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 46: 
			if(!achieved && DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Hero) >= 30) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 47: 
			if(!achieved && DataManager.Instance.GetUnitUpgradeCount(UnitKind_.Hero) >= 50) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
			
		case 48: 
			if(!achieved && DataManager.Instance.GetSkillMastUnitCount(20) >= 1) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
			
		case 49: 
			// This case compares the no-argument GetUnitUpgradeCount overload against 100, while
			// cases 39 to 47 use the filtered overloads.
			if(!achieved && DataManager.Instance.GetUnitUpgradeCount() >= 100) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		
		case 50: 
			if(!achieved && GameManager.instance.UnitSellCount >= 100) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;

		case 51: 
			if(!achieved && GameManager.instance.GetMaxClearWaveCount(ModeType.WORLD_RANK) >= 77) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 52:
			if(!achieved && GameManager.instance.GetMaxClearWaveCount(ModeType.WORLD_RANK) >= 123) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
			
		case 53:
			if(!achieved && GameManager.instance.InfinitiModeTryCount >= 10) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 54:
			if(!achieved && GameManager.instance.InfinitiModeTryCount >= 50) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 55:
			if(!achieved && GameManager.instance.InfinitiModeTryCount >= 100) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
			
		case 56:
			if(!achieved && GameManager.instance.GetScoreCount(2) >= 10) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 57:
			if(!achieved && GameManager.instance.GetScoreCount(2) >= 20) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 58:
			if(!achieved && GameManager.instance.GetScoreCount(2) >= 30) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		case 59:
			if(!achieved && GameManager.instance.GetScoreCount(2) >= 45) {
				achieved = true;
				GameManager.instance.AchievementEventPopup(descri, AchievementEventPopupViewMode_Enum.TOP);
			}
			break;
		}
	}
}
