/*
 * Plays stage 4 to check unit placement, arrows, level-ups, selling, capsule items and hero
 * skills. StartStage loads the stage and can run wave 1 until the FSM reaches Run Wave. It then
 * sets soul and mana, so the given values hold however the start changed them. The helpers find a
 * placed unit by its map tile, list live mobs, and tap controls by path through a local Tap that
 * shadows Play.Tap.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Units, their placement, capsule items and hero skills in the example's stage scene.</summary>
public class UnitTests
{
	static void Tap(string path, Vector3 at = default(Vector3))
	{
		// Any AutoSpriteControlBase found at the path is tapped, so buttons, radio buttons and
		// toggles share this helper. at defaults to the zero vector.
		Play.Tap(Find<AutoSpriteControlBase>(path), at);
	}

	/// <summary>Stage 4 (no dialogue; wave 1: seven bats, immune to short physical attacks), its first wave started unless start is false.</summary>
	static void StartStage(int soul = 150, int mana = 50, bool start = true)
	{
		LoadStage();
		if (start)
			RunFirstWave();
		Stage.CurrentSoul = soul;
		Stage.CurrentMana = mana;
	}

	static void RunFirstWave()
	{
		Tap("StageStartPopup/Start");
		Assert.True(Player.RunUntil(() => Stage.ActiveFsmStateName == "Run Wave", 3f));
	}

	static bool Shown(string ui, string button)
	{
		return GameObject.Find(ui).transform.FindChild(button).gameObject.active;
	}

	static Unit PlacedUnit(string tile)
	{
		Transform map = GameObject.Find("Map/" + tile).transform;
		// Single throws unless exactly one unit stands on the tile.
		return UnitManager.Instance.UnitObjectDic.Values.Select(o => o.GetComponent<Unit>()).Single(u => u.DisPositionMap == map);
	}

	static Monster[] Mobs()
	{
		// Mobs still tagged but with hp 0 or less are left out.
		return GameObject.FindGameObjectsWithTag("mob").Select(o => o.GetComponent<Monster>()).Where(m => m.CurrentHp > 0).ToArray();
	}

	[Fact]
	public void PlacedUnitShootsTheNearestMonsterInRangeWithAnArrowEachCoolTime()
	{
		StartStage();
		// Bow upgrade 10: power +20 %, speed +10 %, range 110 % (15, 0.8 s and 250 at level 1).
		DataManager.Instance.GetUnitData(Constant.ARCHER).UpgradeLevel = 10;
		Assert.True(UnitManager.Instance.BuyUnit(Constant.ARCHER, true, GameObject.Find("Map/tile 1").transform));
		Player.Frame();
		Unit archer = PlacedUnit("tile 1");
		// The range is 250 * 1.1 = 275.
		Assert.Equal(275f, archer.RangeDistance, 3);

		HashSet<Arrow> seen = new HashSet<Arrow>();
		List<float> shotTimes = new List<float>();
		while (shotTimes.Count < 3)
		{
			Arrow arrow = null;
			// Each Arrow not seen before counts as one shot, and each shot waits up to 20 s.
			Assert.True(Player.RunUntil(() => (arrow = Object.FindObjectsOfType(typeof(Arrow)).Cast<Arrow>().FirstOrDefault(a => !seen.Contains(a))) != null, 20f));
			seen.Add(arrow);
			shotTimes.Add(Time.time);
			float distance = Vector2.Distance(arrow.Target.position, archer.transform.position);
			Assert.True(distance <= 275f + 2f);
			// The target is the nearest mob: no live mob is closer by more than 2.
			Assert.True(Mobs().All(m => Vector2.Distance(m.transform.position, archer.transform.position) >= distance - 2f));
			Assert.Equal(archer.transform, arrow.Owner);
			// The power is 15 * 1.2 = 18.
			Assert.Equal(18f, arrow.Power, 3);
			Assert.Equal(Constant.ARCHER, arrow.UnitType);
			Assert.Equal(2, arrow.AttackType);
		}
		// 0.8 / 1.1 ≈ 0.727 s between the second and third shots.
		Assert.InRange(shotTimes[2] - shotTimes[1], 0.7f, 0.77f);
		// An arrow that reaches its bat takes its power off (long physical resistance 100 %).
		Monster hit = Mobs().First(m => m.CurrentHp < m.MaxHp);
		// The damage taken is a whole multiple of 18.
		Assert.Equal(0f, (hit.MaxHp - hit.CurrentHp) % 18f, 3);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void UnitBoughtOnATileLevelsUpAndIsSoldForSoul()
	{
		StartStage();
		// Summon discount level 3 bought in the upgrade menu: 3 soul off the archer's 50.
		DataManager.Instance.GetUnitData(Constant.ARCHER).DiscountLevel = 3;
		Tap("Map/tile 3");
		Tap("DispositionPopup(Clone)/Archer");
		Assert.True(GameUIManager.Instance.IsShowDispositionUI);
		// The archer's 50 less the 3-soul discount is 47.
		Assert.Equal("47", Find<UIButton>("Disposition UI@Long(Clone)/archer").Text);
		Tap("Disposition UI@Long(Clone)/archer");
		RangeCircle range = Object.FindObjectOfType(typeof(RangeCircle)) as RangeCircle;
		Assert.Equal(250f, range.Range);
		// The first tap only shows the 250 range. The second tap buys: 150 - 47 = 103, the tile is
		// marked taken, and the range circle is destroyed.
		Assert.Equal(150, Stage.CurrentSoul);
		Tap("Disposition UI@Long(Clone)/archer");
		Assert.Equal(103, Stage.CurrentSoul);
		Assert.Equal("dispos_no", GameObject.Find("Map/tile 3").tag);
		Assert.False(GameUIManager.Instance.IsShowDispositionUI);
		Assert.True(range == null);
		Unit archer = PlacedUnit("tile 3");
		Assert.Equal(1, archer.Level);

		Tap("Map/tile 3");
		Assert.Same(archer, UnitManager.Instance.SelectedUnit);
		Tap("Disposition UI@Long(Clone)/LevelUp");
		// Levelling up costs 75 (103 - 75 = 28) and raises the attack power to 22.5.
		Assert.Equal(28, Stage.CurrentSoul);
		Assert.Equal(2, archer.Level);
		Assert.Equal(22.5f, archer.AttackPower);
		Assert.Equal("Lv.2", archer.transform.FindChild("level").GetComponent<SpriteText>().Text);

		Tap("Map/tile 3");
		Tap("Disposition UI@Long(Clone)/Sell");
		// Selling returns 62 soul and frees the tile again.
		Assert.Equal(28 + 62, Stage.CurrentSoul);
		Assert.True(archer == null);
		Assert.Equal("dispos_yes", GameObject.Find("Map/tile 3").tag);
		Assert.Equal(1, GameManager.instance.UnitSellCount);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void PlacementRefusesWhatCannotBePaidChangesClassAtTopLevelAndTakesOneOfEachHero()
	{
		StartStage(40, 150);
		Tap("Map/tile 3");
		Tap("DispositionPopup(Clone)/Warrior");
		Tap("Disposition UI@Short(Clone)/soldier");
		Tap("Disposition UI@Short(Clone)/soldier");
		// 40 soul can't pay for a soldier, so both taps and the direct call leave soul and the
		// tile as they were.
		Assert.Equal(40, Stage.CurrentSoul);
		Assert.False(UnitManager.Instance.BuyUnit(Constant.SOLDIER, true, GameObject.Find("Map/tile 3").transform));
		Assert.Equal("dispos_yes", GameObject.Find("Map/tile 3").tag);
		Tap("Disposition UI@Short(Clone)/close ui button");

		// A soldier at its top level (3) may become an unlocked lancer for 100 less its discount of 25.
		Stage.CurrentSoul = 1000;
		GameManager.instance.SetUnlockUnit(Constant.LANCER);
		Assert.True(UnitManager.Instance.BuyUnit(Constant.SOLDIER, true, GameObject.Find("Map/tile 3").transform));
		Player.Frame();
		Tap("Map/tile 3");
		// The lancer choice is hidden until the soldier reaches its top level.
		Assert.False(Shown("Disposition UI@Short(Clone)", "lancer"));
		Tap("Disposition UI@Short(Clone)/LevelUp");
		Tap("Map/tile 3");
		Tap("Disposition UI@Short(Clone)/LevelUp");
		// Levels 1 to 3 cost 50, 75 and 100, which leaves 775.
		Assert.Equal(1000 - 50 - 75 - 100, Stage.CurrentSoul);
		Tap("Map/tile 3");
		Assert.False(GameObject.Find("Disposition UI@Short(Clone)/LevelUp").GetComponent<UIButton>().controlIsEnabled);
		Assert.False(Shown("Disposition UI@Short(Clone)", "warrior"));
		Tap("Disposition UI@Short(Clone)/lancer");
		Tap("Disposition UI@Short(Clone)/lancer");
		// The lancer costs 100 - 25 = 75, so 775 - 75 = 700, and it starts at level 1.
		Assert.Equal(775 - 75, Stage.CurrentSoul);
		Unit lancer = PlacedUnit("tile 3");
		Assert.Equal(Constant.LANCER, lancer.Type);
		Assert.Equal(1, lancer.Level);

		// Heroes cost mana; a hero on the map cannot be bought twice.
		Tap("Map/tile 4");
		Tap("DispositionPopup(Clone)/Hero");
		Assert.False(Shown("Disposition UI@Hero(Clone)", "witch"));
		Tap("Disposition UI@Hero(Clone)/defender");
		Tap("Disposition UI@Hero(Clone)/defender");
		// The defender takes 150 - 50 = 100 mana.
		Assert.Equal(50, Stage.CurrentMana);
		Assert.True(Stage.IsDispositionHero);
		// While one hero is placed, a second hero purchase fails and the tile stays free.
		Assert.False(UnitManager.Instance.BuyHeroUnit(Constant.WITCH, true, GameObject.Find("Map/tile 5").transform));
		Assert.Equal("dispos_yes", GameObject.Find("Map/tile 5").tag);
		Tap("Map/tile 5");
		Tap("DispositionPopup(Clone)/Hero");
		Assert.False(Shown("Disposition UI@Hero(Clone)", "defender"));
		Assert.Empty(Player.Errors);
	}

	static void GiveCapsules(params int[] itemAndQty)
	{
		// Arguments come in pairs of item number then quantity.
		for (int i = 0; i < itemAndQty.Length; i += 2)
			GameManager.instance.CapsuleInventory.Add(new InventoryItem { ItemNum = itemAndQty[i], ItemType = ItemType_.Capsule, Qty = itemAndQty[i + 1] });
		// The bottom menu's slots are refreshed so the new capsules show in slots 0, 1 and 2.
		GameObject.Find("BottomMenu").GetComponent<StageBottomMenu>().UpdateItemSlot();
		Player.Frame();
	}

	[Fact]
	public void TrapStoneAndInstantItemAreUsedFromTheBottomMenu()
	{
		StartStage();
		GiveCapsules(16, 2, 20, 2, 22, 2);

		// A trap waits for a tap on the map and goes off under the first bat: poison 5 a second.
		Vector3 from = MonsterManager.Instance.WayPoints[0].position, to = MonsterManager.Instance.WayPoints[1].position;
		Tap("BottomMenu/Item Slot/0/16(Clone)");
		// The tap goes 30 % along the first leg of the path.
		Tap("GameUIManager/Tap Install Guide", Vector3.Lerp(from, to, 0.3f));
		TrapCapsuleItem trap = Object.FindObjectOfType(typeof(TrapCapsuleItem)) as TrapCapsuleItem;
		Assert.Equal((Vector2)Vector3.Lerp(from, to, 0.3f), (Vector2)trap.transform.position);
		Assert.Equal(-5f, trap.transform.position.z);
		// Placing the trap uses one of its two capsules and counts one use.
		Assert.Equal(1, GameManager.instance.CapsuleInventory[0].Qty);
		Assert.Equal(1, Stage.GetCapsuleItemUseCount(16));
		Assert.True(Player.RunUntil(() => trap == null, 10f));
		Monster bat = Mobs().OrderByDescending(m => m.transform.position.x).First();
		Player.Run(2f);
		// Two seconds of poison at 5 a second costs the bat 10 to 15 hp.
		Assert.InRange(bat.MaxHp - bat.CurrentHp, 10f, 15f);

		// A stone stops the bats that reach it for its 5 seconds.
		Tap("BottomMenu/Item Slot/1/20(Clone)");
		Tap("GameUIManager/Tap Install Guide", Vector3.Lerp(from, to, 0.6f));
		Assert.True(Player.RunUntil(() => bat.IsHurdleObject(), 10f));
		Player.Frame();
		Vector3 stopped = bat.transform.position;
		Player.Run(1f);
		Assert.Equal(stopped, bat.transform.position);
		// The stone holds the bat, then lets it go within 6 s.
		Assert.True(Player.RunUntil(() => !bat.IsHurdleObject(), 6f));
		Player.Run(0.5f);
		Assert.NotEqual(stopped, bat.transform.position);

		// An instant item is used with the use button of its slot: the soul field's buff.
		Tap("BottomMenu/Item Slot/2/22(Clone)");
		Tap("BottomMenu/Item Slot/2/UseBtn");
		Player.Frame();
		Assert.Equal(new[] { 20f }, Stage.GetBuffValues(3));
		Assert.Null(GameUIManager.Instance.SelectedItem);
		// The use count is 3: the trap, the stone and the soul field.
		Assert.Equal(3, GameManager.instance.CapsuleItemUseCount);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void CureWaitsForALostLifeAndAnItemUsedTenTimesIsDisabled()
	{
		StartStage();
		GiveCapsules(21, 1, 23, 11);
		Tap("BottomMenu/Item Slot/0/21(Clone)");
		Tap("BottomMenu/Item Slot/0/UseBtn");
		// At full gate life the cure is not used, and its quantity stays 1.
		Assert.Equal(1, GameManager.instance.CapsuleInventory[0].Qty);
		Stage.CurrentGateLife = 1;
		Tap("BottomMenu/Item Slot/0/21(Clone)");
		Tap("BottomMenu/Item Slot/0/UseBtn");
		Player.Frame();
		// At gate life 1 the cure works: 1 becomes 4.
		Assert.Equal(4, Stage.CurrentGateLife);

		for (int i = 0; i < 10; i++)
		{
			Tap("BottomMenu/Item Slot/0/23(Clone)");
			Tap("BottomMenu/Item Slot/0/UseBtn");
		}
		// Ten uses of item 23 leave 1 of the 11, and then the item can't be selected.
		Assert.Equal(1, GameManager.instance.CapsuleInventory[0].Qty);
		Tap("BottomMenu/Item Slot/0/23(Clone)");
		Assert.Null(GameUIManager.Instance.SelectedItem);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void BlizzardCostsManaHitsEveryMonsterAndWaitsItsCoolTime()
	{
		// With start false, the witch is placed before wave 1 begins.
		StartStage(150, 1000, false);
		GameManager.instance.UnlockHeroSpecialSkill = true;
		GameManager.instance.SetUnlockHero(Constant.WITCH);
		// A ring of rank 5 equipped: attack power +10 %.
		DataManager.Instance.GetUnitData(Constant.WITCH).EquipSlot[2] = new InventoryItem { ItemNum = 1, ItemType = ItemType_.Ring, Qty = 1, UpgradeRank = 5 };
		Assert.True(UnitManager.Instance.BuyHeroUnit(Constant.WITCH, true, GameObject.Find("Map/tile 2").transform));
		Player.Frame();
		Unit witch = PlacedUnit("tile 2");
		witch.CoolTimeSeconds = 1000f;
		PlayMakerFSM fsm = witch.GetComponent<PlayMakerFSM>();
		Player.Run(19.5f);
		// After 19.5 s the special skill still has 19 to 19.9 s of cool time left.
		Assert.InRange(witch.ActiveSkill2.CoolTimeLeft, 19f, 19.9f);
		RunFirstWave();
		Assert.True(Player.RunUntil(() => Mobs().Length >= 3, 5f));
		Tap("Map/tile 2");
		Assert.True(GameObject.Find("Disposition UI@Hero(Clone)/Skill").GetComponent<UIButton>().controlIsEnabled);
		Tap("Disposition UI@Hero(Clone)/Skill");
		// The tap takes 100 mana.
		Assert.Equal(900, Stage.CurrentMana);
		Dictionary<Monster, float> hp = null;
		// Hp is recorded each frame until the FSM enters Skill 2, so the last record is from
		// before the hit. The loop fails after 60 frames.
		for (int frame = 0; fsm.ActiveStateName != "Skill 2"; frame++)
		{
			Assert.True(frame < 60);
			hp = Mobs().ToDictionary(m => m, m => m.CurrentHp);
			Player.Frame();
		}
		// 110 % of the witch's power 48.8 + 10 % (twice on a critical hit) on every monster, for 50 mana.
		Assert.Equal(850, Stage.CurrentMana);
		Assert.True(hp.Count >= 3);
		foreach (KeyValuePair<Monster, float> mob in hp)
			Assert.Contains(System.Math.Round(mob.Value - mob.Key.CurrentHp, 1), new[] { 59.0, 118.1 });
		Assert.True(Player.RunUntil(() => fsm.ActiveStateName == "Idle", 4f));
		Player.Run(5f);
		Assert.InRange(witch.ActiveSkill2.CoolTimeLeft, 7f, 9f);
		Tap("Map/tile 2");
		// While the cool time runs, the skill button is disabled, and one use is counted.
		Assert.False(GameObject.Find("Disposition UI@Hero(Clone)/Skill").GetComponent<UIButton>().controlIsEnabled);
		Assert.Equal(1, GameManager.instance.HeroSpecialSkillUseCount);
		Assert.Empty(Player.Errors);
	}

	static bool Shows(string state)
	{
		// A mob shows a state only when its effect child exists and the child's renderer is
		// enabled.
		return Mobs().Any(m => m.transform.FindChild("abnormal_state_effect/" + state) != null && m.transform.FindChild("abnormal_state_effect/" + state).renderer.enabled);
	}

	[Fact]
	public void UnitsSplashStunPoisonAndSlowAtTheSkillLevelBoughtForThem()
	{
		StartStage(1000);
		// Bought in the upgrade menu: magic skill 1 (splash), sword skill 1 (stun), bow and magic skill 2 (poison, slow).
		DataManager.Instance.GetUnitData(Constant.MAGICIAN).Skill1Level = 1;
		DataManager.Instance.GetUnitData(Constant.WARRIOR).Skill1Level = 30;
		DataManager.Instance.GetUnitData(Constant.MARKER).Skill2Level = 1;
		DataManager.Instance.GetUnitData(Constant.WIZARD).Skill2Level = 30;
		Assert.True(UnitManager.Instance.BuyUnit(Constant.MAGICIAN, true, GameObject.Find("Map/tile 1").transform));
		SplashSkillArea area = null;
		// Waits up to 20 s for the magician's first splash area to appear.
		Assert.True(Player.RunUntil(() => (area = Get<SplashSkillArea>()) != null, 20f));
		Dictionary<Monster, float> hp = Mobs().ToDictionary(m => m, m => m.CurrentHp);
		Player.Frame();
		// 22 % of the hit on the bats within 52 of the target; the target takes its hit only once.
		Monster target = area.exceptionObject.GetComponent<Monster>();
		// The target's hp is unchanged by the splash frame because its hit was already taken
		// before.
		Assert.Equal(hp[target], target.CurrentHp);
		Assert.Contains(hp, mob => mob.Key != target && System.Math.Abs(mob.Value - mob.Key.CurrentHp - area.AttackPower) < 0.01f);

		Assert.True(UnitManager.Instance.BuyUnit(Constant.WARRIOR, true, GameObject.Find("Map/tile 2").transform));
		Assert.True(UnitManager.Instance.BuyUnit(Constant.MARKER, true, GameObject.Find("Map/tile 3").transform));
		Assert.True(UnitManager.Instance.BuyUnit(Constant.WIZARD, true, GameObject.Find("Map/tile 4").transform));
		foreach (string state in new[] { "stun", "poison", "slow" })
			Assert.True(Player.RunUntil(() => Shows(state), 60f), state);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void SummonerSkillSpendsManaRunsTheBlessingAndReturnsToIdle()
	{
		StartStage(150, 1000, false);
		GameManager.instance.UnlockHeroSpecialSkill = true;
		Assert.True(UnitManager.Instance.BuyHeroUnit(Constant.SUMMONER, true, GameObject.Find("Map/tile 2").transform));
		// 20 s of waiting before the wave lets the skill's cool time pass.
		Player.Run(20f);
		RunFirstWave();
		PlayMakerFSM fsm = PlacedUnit("tile 2").GetComponent<PlayMakerFSM>();
		Tap("Map/tile 2");
		Tap("Disposition UI@Hero(Clone)/Skill");
		Assert.True(Player.RunUntil(() => fsm.ActiveStateName == "Skill 2", 3f));
		// The mana spent is the summoner's level-1 price plus 50 for the skill.
		Assert.Equal(1000 - DataManager.Instance.GetUnitData(Constant.SUMMONER).GetLevelData(1).Price - 50, Stage.CurrentMana);
		BlessingEffectObject blessing = fsm.transform.FindChild("Skill Effect/1").GetComponent<BlessingEffectObject>();
		// The blessing sprite becomes visible within 2 s, and the FSM returns to Idle within 3 s.
		Assert.True(Player.RunUntil(() => blessing.m_effectSprite.renderer.enabled, 2f));
		Assert.True(Player.RunUntil(() => fsm.ActiveStateName == "Idle", 3f));
		Assert.Empty(Player.Errors);
	}
}
