using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The game's data (DataManager, its tables and save files) and the jobs resting on it.</summary>
public class DataTests
{
	[Fact]
	public void ResourceLoadManager_keys_caches_and_preloads_scene_2()
	{
		Player.Reset();
		ResourceLoadManager manager = ResourceLoadManager.Instance;
		Assert.Equal("Unit@swordmaster", manager.GetUnitResourceKey((int)Datas.Character.egroup.WARRIOR_1, (int)Datas.Character.ClassCharacter.Unit));
		Assert.Equal("Preview@lichking", manager.GetUnitResourceKey(UnitType_.Lichking, 4));

		// The first load is kept: loaded as a text asset (none there), the view stays null.
		Assert.Null(manager.GetResourceObjectFromPath("UI/AchievementEventUI", typeof(TextAsset)));
		Assert.Null(manager.GetResourceGameObjectFromPath("UI/AchievementEventUI"));
		Assert.NotNull(Resources.Load("UI/AchievementEventUI"));

		manager.PreLoadResource(2);
		Player.Frame();
		Player.Frame();
		IDictionary cache = (IDictionary)typeof(ResourceLoadManager).GetField("resouces", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
		Assert.True(cache.Contains("Unit@swordmaster") && cache.Contains("MonsterInfoPopup") && cache.Contains("AchievementEventUI"));
		Assert.False(cache.Contains("UI/AchievementEventUI"));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void Tables_answer_by_number_with_null_for_unknown()
	{
		Player.Reset();
		DataManager data = DataManager.Instance;
		for (int unitNo = 1; unitNo <= 20; unitNo++)
		{
			UnitData unit = data.GetUnitData(unitNo);
			int maxLevel = unit.Kind == UnitKind_.Hero ? ConstMaxUnitLevel.HERO : ConstMaxUnitLevel.NORMAL;
			Assert.NotNull(unit.GetLevelData(maxLevel));
			Assert.Null(unit.GetLevelData(maxLevel + 1));
		}
		Assert.Null(data.GetUnitData(99));
		Assert.Null(data.GetItemData(12345));
		Assert.Equal(50f, data.GetItemData(ItemNumber.Ssen5).GetLevelData(1).OptionValues[0]);
		Assert.Null(data.GetStageData(56));
		Assert.Equal(2, data.GetStageData(15).Type);
		Assert.Equal("Blanove", data.GetStageData(16).ThemeName);
		Assert.Empty(data.GetWaveDataList(56));
		Assert.Equal(data.GetWaveDataList(15).Count, data.GetWaveDataList(15)[data.GetWaveDataList(15).Count - 1].WaveNo);
		Assert.Equal("Ent", data.GetMonsterData(UnitType_.Ent - 1000).Name);
		Assert.NotNull(data.GetUpgradeData(ConstUnitUpgradeType.Bow).GetLevelData(Constants.MaxUpgradeLimitItem));
		Assert.Null(data.GetUITextData(2));

		// Shop rows by store: the scout offers outside China, the level-up cash item in China.
		Assert.Equal(32, data.GetShopItemByProductID("32120").ItemNum);
		Assert.Equal("ssen9", data.GetProductID(ItemNumber.Ssen9));
		Assert.Null(data.GetCashShopItem(ItemNumber.LevelUp));
		GameManager.instance.MarketZone = MarketZoneType.Chinese;
		Assert.Equal(ShopItemBuyKind_.Money, data.GetShopItemByProductID("ssengr_g12").Kind);
		Assert.Equal(6f, data.GetCashShopItem(ItemNumber.LevelUp).Price);
	}

	[Fact]
	public void Achievement_ratio_and_receive_on_game_data()
	{
		Player.Reset();
		ArchivementData kills = DataManager.Instance.ArchivementDataList.Find(a => a.ArchivementNo == 1);
		GameManager.instance.MonsterKillCount = 250;
		Assert.Equal(50, kills.Ratio());

		int gold = GameManager.instance.TotalGold;
		kills.ReceiveItem();
		Assert.Equal(gold + kills.RewardItemQtys[0], GameManager.instance.TotalGold);
		Assert.True(kills.ItemReceived);
	}

	[Fact]
	public void Save_written_and_read_back()
	{
		Player.Reset();
		string saveFolder = Player.PersistentDataPath;
		DataManager data = DataManager.Instance;
		data.GetUnitData(UnitType_.Soldier).AddUpgradeLevel();
		data.GetUnitData(UnitType_.Soldier).AddSkill2Level();
		data.GetUnitData(UnitType_.Witch).EquipSlot[2] = new InventoryItem { ItemNum = 1, ItemType = ItemType_.Ring, Qty = 1, UpgradeRank = 3 };
		data.ArchivementDataList[4].Achieved = true;
		GameManager.instance.Language = LanguageType.TraditionalChinese;
		data.SaveGameData();

		Player.Reset();
		Player.PersistentDataPath = saveFolder;
		data = DataManager.Instance;
		Assert.Equal(1, data.GetUnitData(UnitType_.Soldier).UpgradeLevel);
		Assert.Equal(2, data.GetUnitUpgradeCount(UnitKind_.Normal));
		Assert.Equal(1, data.GetUnitUpgradeCount(UnitKind_.Normal, UnitAttackType_.Sword));
		Assert.Equal(3, data.GetUnitData(UnitType_.Witch).EquipSlot[2].UpgradeRank);
		Assert.True(data.ArchivementDataList[4].Achieved);
		Assert.False(data.ArchivementDataList[5].Achieved);
		Assert.Equal(1, data.GetAttendCount());
		Assert.True(GameManager.instance.isTraditionalChinese());
	}
}
