/*
 * Checks two things built on the game's data tables: how ResourceLoadManager builds unit keys,
 * caches loads and preloads a scene's resources, and how an achievement reports progress and pays
 * out its reward. Each test starts from Player.Reset before it touches the GameManager and
 * DataManager singletons.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The game's data (DataManager, its tables and save files) and what rests on it.</summary>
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
		// Two frames pass before the cache is read, so the preload started above has run.
		Player.Frame();
		Player.Frame();
		// The cache is a private field read by reflection, so the string must match the field's
		// name, "resouces" as spelled; otherwise GetField gives null and the call fails.
		IDictionary cache = (IDictionary)typeof(ResourceLoadManager).GetField("resouces", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
		Assert.True(cache.Contains("Unit@swordmaster") && cache.Contains("MonsterInfoPopup"));
		Assert.NotNull(cache["AchievementEventUI"]);
		// Entries are keyed by the last part of the path, so the full path must not appear as a
		// key.
		Assert.False(cache.Contains("UI/AchievementEventUI"));
		Assert.Empty(Player.Errors);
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
		// This achievement's reward is gold: the first reward quantity is added to TotalGold.
		Assert.Equal(gold + kills.RewardItemQtys[0], GameManager.instance.TotalGold);
		Assert.True(kills.ItemReceived);
	}
}
