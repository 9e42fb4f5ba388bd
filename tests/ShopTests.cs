/*
 * Drives the shop and upgrade scenes through taps on their controls, then checks gold, SSEN, the
 * bag, equip slots, notices and saved data. Load resets the player, fills the bag, registers the
 * scenes and loads one, so every test starts from that point. The helpers Price, Notice, OpenRow
 * and Slot reach UI rows through fixed child paths, so renaming a prefab child breaks all of them
 * at once. The tests read and write the shared GameManager.instance and DataManager.Instance, and
 * they reach that state only after Player.Reset.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class ShopTests
{
	// Starts the scene with these items in the bag.
	static void Load(string scene, params int[] bagItems)
	{
		// The reset comes first so the items added next belong to the fresh state the scene is
		// loaded with.
		Player.Reset();
		foreach (int n in bagItems)
			GameManager.instance.AddInventoryItem(new InventoryItem { ItemNum = n, ItemType = DataManager.Instance.GetItemData(n).ItemType, Qty = 1, UpgradeRank = 1 });
		Scenes.Register();
		Player.LoadScene(scene);
		// One frame after loading lets the scene's objects start before the test looks them up by
		// path.
		Player.Frame();
	}

	static string Price(ShopPopup shop, int row)
	{
		// This reads the formatted label text the player sees, with thousands separators, not a
		// number.
		return shop.itemScrollList.GetItem(row).transform.FindChild("Item/Price").GetComponent<SpriteText>().Text;
	}

	static string Notice()
	{
		NoticePopup notice = Object.FindObjectOfType(typeof(NoticePopup)) as NoticePopup;
		// A missing popup gives null, so an assert against a message also fails when no notice was
		// shown.
		return notice == null ? null : notice.ContentText;
	}

	[Fact]
	public void ShopListsShownRowsWithThePricesOfTheCurrentStore()
	{
		Load("shop");
		ShopPopup shop = Find<ShopPopup>("ShopPopup");
		Assert.Equal(25, shop.transform.FindChild("Scroll List").childCount);
		// Row 0 costs 1,000 gold, the price the gold-purchase test pays.
		Assert.Equal("1,000", Price(shop, 0));
		Assert.Equal("10,000", Price(shop, 13));	// item 30 with its surcharge at upgrade limit 10

		// With the market set before the cash shop opens, the cash rows show dollar prices and the
		// row's dollar icon.
		GameManager.instance.Market = MarketType.Apple;
		Tap(Find<UIButton>("Select Menu/Cash Shop"));
		ShopPopup cash = Find<ShopPopup>("ShopPopup");
		// Opening the cash shop replaces the gold shop popup with a different instance.
		Assert.NotSame(shop, cash);
		Assert.Equal("4.99", Price(cash, 0));
		Assert.NotNull(cash.itemScrollList.GetItem(0).transform.FindChild("Item/Price/Price Icon/Icon Dollar(Clone)"));
		Assert.Empty(Player.Errors);
	}

	static ItemInfoPopup OpenRow(ShopPopup shop, int row)
	{
		// Tapping the row's Item button opens the info popup. The method returns null if none
		// opened, so a later buyBtn access fails at once.
		Tap(shop.itemScrollList.GetItem(row).transform.FindChild("Item").GetComponent<UIButton>());
		return Object.FindObjectOfType(typeof(ItemInfoPopup)) as ItemInfoPopup;
	}

	[Fact]
	public void BuyingForGoldFillsTheBagAShortPurseGetsANoticeAndLeavingSavesThePurchase()
	{
		Load("shop");
		ShopPopup shop = Find<ShopPopup>("ShopPopup");
		// 1,500 gold buys row 0 once (1,500 - 1,000 = 500) and is then short for a second
		// purchase.
		GameManager.instance.TotalGold = 1500;

		Tap(OpenRow(shop, 0).buyBtn);
		Assert.Equal(500, GameManager.instance.TotalGold);
		Assert.Equal(1, GameManager.instance.ItemInventory.Single().ItemNum);
		Assert.Equal("The item was put in your bag.", Notice());
		// The carry-money label is checked as well as the total, so the display must refresh with
		// the purchase.
		Assert.Equal("500", Find<SpriteText>("Inventory/Carry Money/GOLD").Text);

		Tap(Find<NoticePopup>("NoticePopup(Clone)").m_okBtn);
		// The notice is dismissed and half a second passes before the row is opened again.
		Player.Run(0.5f);
		Tap(OpenRow(shop, 0).buyBtn);
		Assert.Equal("Not enough gold.", Notice());
		// A refused purchase leaves both the gold and the single bag item as they were.
		Assert.Equal(500, GameManager.instance.TotalGold);
		Assert.Single(GameManager.instance.ItemInventory);

		// The menu left, the purchase is there at the next start.
		string saveFolder = Player.PersistentDataPath;
		GameManager.instance.DoSceneLoad("main_menu");
		Player.Frame();
		Assert.Empty(Player.Errors);
		Player.Reset();
		Player.PersistentDataPath = saveFolder;
		Assert.Equal(500, GameManager.instance.TotalGold);
		Assert.Equal(1, GameManager.instance.ItemInventory.Single().ItemNum);
	}

	[Fact]
	public void CashPurchaseDeliversOnlyWhenTheTestMakesTheStandInPay()
	{
		Load("shop");
		Tap(Find<UIButton>("Select Menu/Cash Shop"));
		ShopPopup cash = Find<ShopPopup>("ShopPopup");

		// Until purchases are marked paid, buying row 0 logs an unpaid failure and delivers
		// neither SSEN nor an item.
		Tap(OpenRow(cash, 0).buyBtn);
		Assert.Equal(0, GameManager.instance.TotalSSEN);
		Assert.Empty(GameManager.instance.ItemInventory);
		Assert.Contains(Player.Log, l => l.Contains("ssen5 failed: unpaid"));

		Player.Run(0.5f);
		// From here on the billing layer reports purchases as paid, so the same row now delivers
		// 50 SSEN.
		GoogleIAB.SetPaidForTest(true);
		Tap(OpenRow(cash, 0).buyBtn);
		Assert.Equal(50, GameManager.instance.TotalSSEN);
		Assert.Equal("50", Find<SpriteText>("Inventory/Carry Money/SSEN").Text);

		Player.Run(0.5f);
		Tap(OpenRow(cash, 3).buyBtn);	// 1,000 gold for 10 SSEN
		// 50 - 10 = 40 SSEN, and gold goes from 0 to 1,000.
		Assert.Equal(40, GameManager.instance.TotalSSEN);
		Assert.Equal(1000, GameManager.instance.TotalGold);
		Assert.Equal("Gold added.", Notice());
		Assert.Empty(Player.Errors);
	}

	static UIRadioBtn Slot(int page, int slot)
	{
		// Page picks the list item and slot the child named by its number, so slot 1 of page 1 is
		// the ninth slot overall.
		return Find<Inventory>("Inventory").itemScrollList.GetItem(page).transform.FindChild(slot.ToString()).GetComponent<UIRadioBtn>();
	}

	[Fact]
	public void InventoryPagesSelectsAndSellsASlot()
	{
		// Ten items at eight slots a page put items 1 and 2 in page 1, slots 0 and 1, which leaves
		// slot 2 of that page empty and disabled.
		Load("shop", 16, 17, 18, 19, 20, 21, 22, 23, 1, 2);
		Assert.Equal("+1", Slot(1, 1).transform.FindChild("Text").GetComponent<SpriteText>().Text);
		Assert.False(Slot(1, 2).controlIsEnabled);

		// Pages forward and waits 0.6 s before tapping a slot on page 1.
		Tap(Find<Inventory>("Inventory").fowardBtn);
		Player.Run(0.6f);
		Tap(Slot(1, 1));
		// Page 1, slot 1 is selected slot number 9 (8 + 1), the tenth item, which is item 2.
		Assert.Equal(9, Find<Inventory>("Inventory").SelectedSlotNum);
		ItemInfoPopup info = Object.FindObjectOfType(typeof(ItemInfoPopup)) as ItemInfoPopup;
		Assert.Equal("Necklace of Speed", info.itemName.Text);

		Tap(info.dropBtn);
		Tap(Find<ConfirmPopup>("ConfirmPopup(Clone)").m_yesBtn);
		// Selling item 2 pays 10 SSEN and leaves nine items, and its slot becomes disabled.
		Assert.Equal(10, GameManager.instance.TotalSSEN);
		Assert.Equal(9, GameManager.instance.ItemInventory.Count);
		Assert.False(Slot(1, 1).controlIsEnabled);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void EquipsABagItemOnTheShownHeroAndReleasesIt()
	{
		Load("shop", 1, 16);
		Tap(Find<UIButton>("Select Menu/Equip"));
		EquipPopup equip = Find<EquipPopup>("EquipPopup");
		Assert.Equal("Defender", equip.heroName.Text);

		Tap(Slot(0, 0));
		Tap(Find<ItemInfoPopupEquip>("Item Info Popup@Equip(Clone)").equipBtn);
		// Item 1 lands in index 2 of unit 16's equip slots, and item 16 is left alone in the bag.
		Assert.Equal(1, DataManager.Instance.GetUnitData(16).EquipSlot[2].ItemNum);
		Assert.Equal(16, GameManager.instance.ItemInventory.Single().ItemNum);
		Assert.Equal(2, equip.ring.transform.childCount);	// its text and the ring's icon

		Tap(Slot(0, 0));
		Tap(Find<ItemInfoPopupEquip>("Item Info Popup@Equip(Clone)").equipBtn);
		// Slot 0 now holds item 16. Its equip button moves it to the capsule inventory instead,
		// which empties the bag.
		Assert.Equal(16, GameManager.instance.CapsuleInventory.Single().ItemNum);
		Assert.Empty(GameManager.instance.ItemInventory);

		Tap(equip.ring);
		ItemInfoPopupEquip info = Find<ItemInfoPopupEquip>("Item Info Popup@Equip(Clone)");
		// An equipped item's popup hides the equip button. Releasing the item empties the unit's
		// equip slots and puts item 1 back in the bag.
		Assert.True(info.equipBtn.IsHidden());
		Tap(info.releaseBtn);
		Assert.Empty(DataManager.Instance.GetUnitData(16).EquipSlot);
		Assert.Equal(1, GameManager.instance.ItemInventory.Single().ItemNum);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ScoutingAHeroUnlocksItForItsPrice()
	{
		Load("upgrade");
		Tap(Find<UIButton>("Select Menu/Heros"));
		GameObject scout = GameObject.Find("Select Menu/Upgrade@Heros/Hero1/Scout");
		Assert.Equal("Witch", Find<SpriteText>("Select Menu/Upgrade@Heros/Hero1/Name").Text);
		Assert.Null(GameObject.Find("Select Menu/Upgrade@Heros/Hero0/Scout"));

		// 100 SSEN is short of the 120 price, so the first confirmed purchase is refused.
		GameManager.instance.TotalSSEN = 100;
		GameManager.instance.TutorialCleared = true;
		Tap(scout.GetComponent<ScoutHeroButton>().m_button);
		// One frame lets the scout popup appear before it is looked up.
		Player.Frame();
		ScoutPopup popup = Find<ScoutPopup>("scout_popup2(Clone)");
		Assert.Equal("Witch", popup.m_name.Text);
		Assert.Equal("120", popup.m_price.Text);
		Tap(popup.m_buyBtn);
		Tap(Find<ConfirmPopup>("ConfirmPopup(Clone)").m_yesBtn);
		Assert.Equal("Not enough SSEN.", Notice());
		Assert.False(GameManager.instance.SearchUnlockHero(17));

		Player.Run(0.5f);
		// 150 - 120 = 30 SSEN remain after the second attempt.
		GameManager.instance.TotalSSEN = 150;
		Tap(scout.GetComponent<ScoutHeroButton>().m_button);
		Player.Frame();
		Tap(Find<ScoutPopup>("scout_popup2(Clone)").m_buyBtn);
		Tap(Find<ConfirmPopup>("ConfirmPopup(Clone)").m_yesBtn);
		Assert.True(GameManager.instance.SearchUnlockHero(17));
		Assert.Equal(30, GameManager.instance.TotalSSEN);
		Assert.Equal("30", Find<SpriteText>("Carry Money/SSEN").Text);
		Assert.Contains(Object.FindObjectsOfType(typeof(NoticePopup)), n => ((NoticePopup)n).ContentText == "The Witch has joined you.");
		// Once the hero is unlocked, the scout button is deactivated.
		Assert.False(scout.active);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void UnitUpgradeLevelIsBoughtForGoldUpToTheLimit()
	{
		Load("upgrade");
		UnitUpgradePopup upgrade = Find<UnitUpgradePopup>("Upgrade@Units");
		// The selected upgrade's labels, at start and after a page change (which selects the upgrade again).
		Assert.Equal("Attack power +2%, attack speed +1%", upgrade.upgradeDescription.Text);
		Tap(upgrade.PriceBtn);
		Assert.Equal("Summon Discount", upgrade.upgradeName.Text);
		Tap(upgrade.fowardBtn);
		Assert.Equal("Bow Upgrade", upgrade.upgradeName.Text);
		Tap(upgrade.backBtn);
		// The first level costs 2,000 - 500 = 1,500, and the price shown afterwards for the next
		// level is 2,000.
		GameManager.instance.TotalGold = 2000;

		Tap(upgrade.englishLevelUpButton);
		// One tap raises all five listed unit numbers to level 1 together.
		Assert.All(new[] { 1, 4, 5, 2, 3 }, n => Assert.Equal(1, DataManager.Instance.GetUnitData(n).UpgradeLevel));
		Assert.Equal(500, GameManager.instance.TotalGold);
		Assert.Equal("2,000", upgrade.upgradePrice.Text);
		Assert.True(upgrade.normalUnitTransform.FindChild("soldier(Clone)/Selected").gameObject.active);

		GameManager.instance.TotalGold = 5000;
		// With the limit at 1 and the units already at level 1, the tap is refused and nothing is
		// spent.
		GameManager.instance.UpgradeLimit = 1;
		Tap(upgrade.englishLevelUpButton);
		Assert.Equal("Raise the upgrade limit to go further.", Notice());
		Assert.Equal(1, DataManager.Instance.GetUnitData(1).UpgradeLevel);
		Assert.Equal(5000, GameManager.instance.TotalGold);

		// The Chinese build asks for the currency: cash stays unpaid on the stand-in, gold buys.
		GameManager.instance.MarketZone = MarketZoneType.Chinese;
		Tap(upgrade.englishLevelUpButton);
		LevelupPopup levelup = Find<LevelupPopup>("LevelupPopup(Clone)");
		Assert.Equal("Level up with cash or gold?", levelup.ContentText);
		// The popup shows the 2,000 gold price that the gold button later takes: 5,000 - 2,000 =
		// 3,000.
		Assert.Equal("2,000", levelup.GoldPrice);
		Tap(levelup.m_yuanBtn);
		// Choosing cash logs an unpaid failure for its product and leaves the level at 1.
		Assert.Contains(Player.Log, l => l.Contains("ssengr_g11 failed: unpaid"));
		Assert.Equal(1, DataManager.Instance.GetUnitData(1).UpgradeLevel);
		Tap(upgrade.englishLevelUpButton);
		Tap(Find<LevelupPopup>("LevelupPopup(Clone)").m_goldBtn);
		Assert.Equal(2, DataManager.Instance.GetUnitData(1).UpgradeLevel);
		Assert.Equal(3000, GameManager.instance.TotalGold);
		Assert.Empty(Player.Errors);
	}
}
