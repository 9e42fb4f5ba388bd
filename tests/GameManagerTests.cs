/*
 * Exercises GameManager on the simulated player. Progress set before Player.Quit must come back
 * after a Reset that reuses the same save folder. The bag must stack items, keep its size limit
 * and sell items for SSEN. Switching the language must change data texts, and DoSceneLoad and
 * DoSceneBack must work through the previous-scene stack.
 */
using UnityEngine;
using Xunit;

/// <summary>GameManager: the player's state, settings and scene flow.</summary>
public class GameManagerTests
{
	[Fact]
	public void Unlocks_inventory_and_scores_survive_save_and_reload()
	{
		Player.Reset();
		// The folder is kept here and assigned again after the second Reset, so the reload reads
		// what was saved at Quit.
		string saveFolder = Player.PersistentDataPath;
		GameManager game = GameManager.instance;
		Assert.False(game.SearchUnlockHero(UnitType_.Witch));
		game.SetUnlockHero(UnitType_.Witch);
		game.SetUnlockTheme(2);
		game.TotalGold = 1234;
		game.UnlockHardMode = true;
		game.ReviewAcceptState = ReviewAcceptState_Enum.LATER;
		game.SetStageScore(3, 0, 5, 61.5f, 900);
		game.AddInventoryItem(new InventoryItem { ItemNum = 16, ItemType = ItemType_.Capsule, Qty = 5 });
		DataManager.Instance.GetUnitData(UnitType_.Soldier).AddUpgradeLevel();
		// Quit comes before the Reset so the state set above is saved first.
		Player.Quit();

		Player.Reset();
		Player.PersistentDataPath = saveFolder;
		game = GameManager.instance;
		// Defender is never set in this test yet counts as unlocked; together with Witch the list
		// holds 2.
		Assert.True(game.SearchUnlockHero(UnitType_.Witch) && game.SearchUnlockHero(UnitType_.Defender));
		Assert.Equal(2, game.UnlockHeros.Count);
		Assert.True(game.SearchUnlockTheme(2));
		Assert.Equal(1234, game.TotalGold);
		Assert.True(game.UnlockHardMode);
		Assert.Equal(ReviewAcceptState_Enum.LATER, game.ReviewAcceptState);
		Assert.Equal(61.5f, game.GetStageScore(3, 0).PlayTime);
		// Stage 3 in mode 0 was scored with 5 lives (shown as "5 / 5" on the stage select), which
		// counts as one perfect score for mode 0.
		Assert.Equal(1, game.GetPerfectScoreCount(0));
		Assert.Equal(5, game.ItemInventory[0].Qty);
		// The upgrade level is held in DataManager's unit data, not in GameManager, and it is
		// restored as well.
		Assert.Equal(1, DataManager.Instance.GetUnitData(UnitType_.Soldier).UpgradeLevel);
	}

	[Fact]
	public void Bag_stacks_keeps_its_limit_and_sells_for_SSEN()
	{
		Player.Reset();
		GameManager game = GameManager.instance;
		int slot;
		// AddInventoryItem returns the slot the item went into: the ring takes 0 and the capsules
		// take 1.
		Assert.Equal(0, game.AddInventoryItem(new InventoryItem { ItemNum = 1, ItemType = ItemType_.Ring, Qty = 1, UpgradeRank = 1 }));
		Assert.Equal(1, game.AddInventoryItem(new InventoryItem { ItemNum = 16, ItemType = ItemType_.Capsule, Qty = 5 }));
		// A second capsule of the same number stacks into slot 1: 5 + 5 = 10.
		Assert.Equal(1, game.AddInventoryItem(new InventoryItem { ItemNum = 16, ItemType = ItemType_.Capsule, Qty = 5 }));
		Assert.Equal(10, game.SearchInventoryItem(16, out slot).Qty);
		Assert.Equal(1, slot);
		// A number not in the bag gives null and sets the slot to -1.
		Assert.Null(game.SearchInventoryItem(43, out slot));
		Assert.Equal(-1, slot);

		// Selling one of a stack keeps the slot; selling the last piece frees it.
		Assert.Equal(1, game.RemoveInventoryItem(1));
		Assert.Equal(9, game.ItemInventory[1].Qty);
		Assert.Equal(-1, game.RemoveInventoryItem(0));
		Assert.Equal(DataManager.Instance.GetItemData(1).SellPrice, game.TotalSSEN);
		Assert.Equal(16, game.ItemInventory[0].ItemNum);

		// Once the bag is full of necklaces, a new kind of item is refused with -1, but a capsule
		// still stacks into its existing slot 0.
		while (game.ItemInventory.Count < Constants.MaxInventoryLimit)
			game.AddInventoryItem(new InventoryItem { ItemNum = 2, ItemType = ItemType_.Necklace, Qty = 1, UpgradeRank = 1 });
		Assert.Equal(-1, game.AddInventoryItem(new InventoryItem { ItemNum = 3, ItemType = ItemType_.Earring, Qty = 1, UpgradeRank = 1 }));
		Assert.Equal(0, game.AddInventoryItem(new InventoryItem { ItemNum = 16, ItemType = ItemType_.Capsule, Qty = 1 }));
	}

	[Fact]
	public void Language_switch_changes_the_record_texts()
	{
		Player.Reset();
		GameManager game = GameManager.instance;
		HelpData help = DataManager.Instance.HelpDataList[0];
		GameEventData line = DataManager.Instance.GetGameEventDataList(1, EventPresentPostion_.STAGE_START, 0)[0];
		// The records start in English, and the same help and event objects are read again after
		// each switch, so their texts must change in place.
		Assert.Equal("Placing units", help.Subject);
		Assert.Equal("Tap a free tile" + System.Environment.NewLine + "and choose a unit to place.", help.Descripion);
		Assert.StartsWith("Enemies are coming", line.Text);

		// Each ChangeLanguage returns true and moves to the next language: Simplified Chinese,
		// then a set in traditional characters, then English again.
		Assert.True(game.ChangeLanguage());
		Assert.Equal("部署单位", help.Subject);
		Assert.StartsWith("敌人来了", line.Text);
		Assert.Equal("简体中文", DataManager.Instance.GetUITextData(103).Text);
		Assert.True(game.ChangeLanguage());
		Assert.Equal("部署單位", help.Subject);
		Assert.True(game.ChangeLanguage());
		Assert.True(game.isEnglish());
	}

	[Fact]
	public void DoSceneLoad_then_back_returns_to_the_scene_left()
	{
		Player.Reset();
		// Each scene is registered with an empty set-up, so loading it only changes the loaded
		// level name.
		foreach (string scene in new string[] { "stage_select", "shop", "stage", "upgrade" })
			Player.RegisterScene(scene, () => { });
		Player.LoadScene("stage_select");
		GameManager game = GameManager.instance;

		game.DoSceneLoad("shop");
		// DoSceneLoad takes effect after a frame and pushes the scene it left onto PrevSceneStack;
		// DoSceneBack pops that scene and loads it.
		Player.Frame();
		Assert.Equal("shop", Application.loadedLevelName);
		Assert.Equal("stage_select", game.PrevSceneStack.Peek());
		game.DoSceneBack();
		Player.Frame();
		Assert.Equal("stage_select", Application.loadedLevelName);
		Assert.Empty(game.PrevSceneStack);

		// A stage is left without being remembered; the result popup pushes the select scene.
		Player.LoadScene("stage");
		game.PrevSceneStack.Push("stage_select");
		// Loading upgrade from the stage does not push "stage", so going back pops the
		// "stage_select" pushed above.
		game.DoSceneLoad("upgrade");
		Player.Frame();
		game.DoSceneBack();
		Player.Frame();
		Assert.Equal("stage_select", Application.loadedLevelName);
	}
}
