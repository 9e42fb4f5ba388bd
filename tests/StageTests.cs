/*
 * Plays the stage scene through its start popup, waves, monsters, arrows, status effects, buffs
 * and both endings, checking the Stage and MonsterManager counters and the FSM state names.
 * StartFirstWave taps Start, waits up to 3 s for a mob-tagged object and returns its Monster.
 * Shoot builds an owner carrying a disabled Unit and fires an Arrow prefab at a target from 100
 * units above it. The numbers asserted rest on the wave-1 bat described in the kill test: 160 hp,
 * resistances 0 and 100, and 7 soul and 3 mana a kill.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The stage scene of the example, played as a player plays it.</summary>
public class StageTests
{
	/// <summary>Taps the start popup and waits for the first monster.</summary>
	static Monster StartFirstWave()
	{
		Tap(Find<UIButton>("StageStartPopup/Start"));
		Assert.True(Player.RunUntil(() => GameObject.FindWithTag("mob") != null, 3f));
		// An extra frame after the mob appears lets its components start before its Monster is
		// read.
		Player.Frame();
		return GameObject.FindWithTag("mob").GetComponent<Monster>();
	}

	static Arrow Shoot(Monster target, float power, int attackType)
	{
		GameObject owner = new GameObject("owner");
		// The owner carries a Unit, but it is disabled, so Unity runs none of that Unit's updates;
		// only its transform is passed to the arrow.
		owner.AddComponent<Unit>().enabled = false;
		Arrow arrow = ((GameObject)Object.Instantiate(Resources.Load("Objects/Arrow"))).GetComponent<Arrow>();
		arrow.transform.position = target.transform.position + new Vector3(0, 100, 0);
		// Fire gets the owner, the target, the power, 0.1, the archer unit type and the attack
		// type. As the hits below show, type 1 meets the short physical resistance and type 2 the
		// long one.
		arrow.Fire(owner.transform, target.transform, power, 0.1f, Constant.ARCHER, attackType);
		return arrow;
	}

	[Fact]
	public void StartPopupStartsTheFirstWaveAfterItsDismiss()
	{
		LoadStage();
		StageStartPopup popup = Object.FindObjectOfType(typeof(StageStartPopup)) as StageStartPopup;
		// Stage 4 with 6 waves. While the popup stands, the popup block is on and map scrolling is
		// off.
		Assert.Equal("4", popup.stageText.Text);
		Assert.Equal("6", popup.waveText.Text);
		Assert.True(Stage.EnableStagePopupBlock);
		Assert.False(GameManager.instance.EnableMapScroll);

		Tap(popup.startButton);
		Player.Run(0.5f);
		// Half a second after Start the FSM is in Stage Ready, and 1.2 s after Start it is running
		// wave 1.
		Assert.Equal("Stage Ready", Stage.ActiveFsmStateName);
		Player.Run(0.7f);
		Assert.Equal("Run Wave", Stage.ActiveFsmStateName);
		Assert.Equal(1, MonsterManager.Instance.CurrentWave);
		// Unity's overloaded equality makes a destroyed object compare equal to null.
		Assert.True(popup == null);
		Assert.False(Stage.EnableStagePopupBlock);
		Assert.True(GameManager.instance.EnableMapScroll);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void MonsterWalksItsWaypointsAndWaitsWhileAHurdleStands()
	{
		LoadStage();
		Monster bat = StartFirstWave();
		Transform[] path = MonsterManager.Instance.WayPoints;
		// Precision 0 compares the x positions rounded to whole units.
		Assert.Equal(path[0].position.x, bat.transform.position.x, 0);

		// Waits until the bat is 10 below waypoint 1, so it has turned at waypoint 1 onto the next
		// leg.
		Assert.True(Player.RunUntil(() => bat.transform.position.y < path[1].position.y - 10, 15f));
		Assert.Equal(path[1].position.x, bat.transform.position.x, 0);
		GameObject stone = new GameObject("Stone");
		bat.SetHurdleObject(stone);
		Player.Frame();
		Vector3 stopped = bat.transform.position;
		Player.Run(2f);
		// While a hurdle is set, the bat keeps the same position for 2 s.
		Assert.Equal(stopped, bat.transform.position);

		Object.Destroy(stone);
		Player.Run(1f);
		// Destroying the hurdle object releases the bat, which moves more than 40 down within 1 s.
		Assert.True(bat.transform.position.y < stopped.y - 40);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ArrowHitsWithTheTargetsResistanceAndAKillPaysSoulManaAndScore()
	{
		LoadStage();
		Monster bat = StartFirstWave();		// 160 hp, short physical resistance 0, long 100; 7 soul, 3 mana, level 4
		int soul = Stage.CurrentSoul, mana = Stage.CurrentMana;

		Arrow arrow = Shoot(bat, 100, 1);
		Player.Run(0.5f);
		Assert.True(arrow == null);
		// A type-1 hit against resistance 0 does no damage (hp stays 160), and the arrow is gone
		// afterwards.
		Assert.Equal(160, bat.CurrentHp);

		Shoot(bat, 100, 2);
		Player.Run(0.5f);
		// A type-2 hit against resistance 100 takes 160 - 100 = 60, with no soul paid before the
		// kill.
		Assert.Equal(60, bat.CurrentHp);
		Assert.Equal(soul, Stage.CurrentSoul);

		Shoot(bat, 100, 2);
		// The third hit kills the bat (60 - 100 < 0), and soul is paid once the kill registers.
		Assert.True(Player.RunUntil(() => Stage.CurrentSoul > soul, 0.5f));
		Assert.Equal(soul + 7, Stage.CurrentSoul);
		Assert.Equal(mana + 3, Stage.CurrentMana);
		Assert.Equal(7, Stage.TotalTakeSoul);
		Assert.Equal(3, Stage.TotalTakeMana);
		// The bat is level 4, so the score is (10 + 4) * 10 = 140.
		Assert.Equal((10 + 4) * 10, Stage.Score);
		// A hit during its death (0.5 s) does not start the death again.
		Player.Run(0.3f);
		// This hit lands 0.3 s into the 0.5 s death, and the bat is still destroyed 0.25 s later.
		bat.CriticalAction(10f);
		Player.Run(0.25f);
		Assert.True(bat == null);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void PoisonHurtsEverySecondSlowHalvesTheSpeedAndStunHoldsTheMonster()
	{
		LoadStage();
		Monster bat = StartFirstWave();

		bat.PoisonAction(3f, 10f);
		// The first poison tick lands at once: 160 - 10 = 150.
		Assert.Equal(150, bat.CurrentHp);
		Assert.True(bat.transform.FindChild("abnormal_state_effect/poison").GetComponent<MeshRenderer>().enabled);
		Player.Run(3.2f);
		// Two more ticks within 3.2 s take it to 130. After the 3 s duration no further tick
		// comes, and the poison effect is hidden.
		Assert.Equal(130, bat.CurrentHp);
		Player.Run(2f);
		Assert.Equal(130, bat.CurrentHp);
		Assert.False(bat.transform.FindChild("abnormal_state_effect/poison").GetComponent<MeshRenderer>().enabled);
		// Poisoned again before the last poison's next tick: one tick a second, not two.
		bat.PoisonAction(0.5f, 10f);
		Player.Run(0.7f);
		bat.PoisonAction(1f, 10f);
		Player.Run(0.5f);
		// 130 - 110 is two ticks of 10 over 1.2 s, counting both poisonings together.
		Assert.Equal(110, bat.CurrentHp);

		bat.SlowAction(2f, 50f);
		// A 50 % slow halves the speed (55 * 0.5 = 27.5), and the speed is back at 55 once the 2 s
		// are over.
		Assert.Equal(27.5f, bat.MoveSpeed);
		Player.Run(2.2f);
		Assert.Equal(55f, bat.MoveSpeed);

		bat.StunAction(1f, 0f);
		Vector3 stunned = bat.transform.position;
		Player.Run(0.9f);
		// A 1 s stun holds the bat still at 0.9 s, and it has moved by 1.4 s.
		Assert.Equal(stunned, bat.transform.position);
		Player.Run(0.5f);
		Assert.NotEqual(stunned, bat.transform.position);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void SoulFieldRaisesTheDropsOfKillsForItsTime()
	{
		LoadStage();
		Monster bat = StartFirstWave();
		Stage.InvokeBuff(22, 1, 1);		// soul +20 % for 10 s
		Assert.Equal(new[] { 20f }, Stage.GetBuffValues(3));
		// Soul 7 * 1.2 = 8.4, which reads as 8. Mana stays at 3 because this buff raises soul
		// only.
		Assert.Equal(8, bat.DropSoul);
		Assert.Equal(3, bat.DropMana);
		Player.Run(10.1f);
		Assert.Empty(Stage.GetBuffValues(3));
		// After 10.1 s the buff's values are gone and the drop is back to 7.
		Assert.Equal(7, bat.DropSoul);
	}

	[Fact]
	public void EscapedMonstersPayNothingAndTakeGateLifeABossEmptiesItAndTheStageIsLost()
	{
		LoadStage();
		Monster first = StartFirstWave();
		int soul = Stage.CurrentSoul;
		PlayMakerFSM gate = GameObject.FindWithTag("gate").GetComponent<PlayMakerFSM>();

		// With no defenders, the first bat reaches the gate within 60 s. The gate goes from 5 to
		// 4, and no soul or score is paid for an escape.
		Assert.True(Player.RunUntil(() => Stage.CurrentGateLife == 4, 60f));
		Assert.Equal("Attacked", gate.ActiveStateName);
		Assert.Equal(soul, Stage.CurrentSoul);
		Assert.Equal(0, Stage.Score);
		Player.Frame();
		Assert.True(first == null);

		// Type 6 is set on the mob with the greatest x, and its arrival takes the gate from 4
		// straight to 0.
		GameObject.FindGameObjectsWithTag("mob").Select(m => m.GetComponent<Monster>())
			.OrderByDescending(m => m.transform.position.x).First().Type = 6;
		Assert.True(Player.RunUntil(() => Stage.CurrentGateLife == 0, 3f));
		Assert.Equal("Game Over", Stage.ActiveFsmStateName);
		ResultPopup result = Object.FindObjectOfType(typeof(ResultPopup)) as ResultPopup;
		Assert.Equal(ResultPopupShowMode.FAIL, result.ShowMode);
		// Game over freezes time, counts one failed clear and stores no score for stage 4.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, GameManager.instance.ClearFailCount);
		Assert.Null(GameManager.instance.GetStageScore(4, 0));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ClearedStageRecordsItsScoreAndShowsItsResult()
	{
		LoadStage();
		// 460 earlier kills plus this stage's 49 reach 500, which is the trigger for achievement
		// 1.
		GameManager.instance.MonsterKillCount = 460;
		StartFirstWave();
		// Every monster dies once it walks.
		float start = MonsterManager.Instance.WayPoints[0].position.x;
		Assert.True(Player.RunUntil(() =>
		{
			foreach (Monster mob in GameObject.FindGameObjectsWithTag("mob").Select(m => m.GetComponent<Monster>()))
				if (mob.CurrentHp > 0 && mob.transform.position.x > start) mob.CriticalAction(100000);
			return Stage.ActiveFsmStateName == "Game Clear Event";
		}, 200f));
		Assert.Equal(6, MonsterManager.Instance.CurrentWave);
		Player.Frame();
		// The clear freezes time, and the event popup's Next button moves the FSM to Stage Clear.
		Assert.Equal(0f, Time.timeScale);
		Tap(Find<UIButton>("GameEventPopup(Clone)/Next"));
		Assert.Equal("Stage Clear", Stage.ActiveFsmStateName);

		ResultPopup result = Object.FindObjectOfType(typeof(ResultPopup)) as ResultPopup;
		Assert.Equal(ResultPopupShowMode.PERFECT, result.ShowMode);
		// The total is the score plus a 500 clear bonus.
		Assert.Equal(Stage.Score + 500, Stage.TotalScore);
		Assert.Equal(Stage.TotalScore.ToString(), result.totalScoreText.Text);
		Assert.Equal(Stage.TotalTakeSoul.ToString(), result.soulText.Text);
		// Gold is a tenth of the score, using integer division.
		Assert.Equal(Stage.Score / 10, Stage.Gold);
		// The treasure box of wave 3 paid a box (100 gold each); the 49 kills are counted.
		Assert.Equal(Stage.Gold + " (+100)", result.goldText.Text);
		Assert.Equal(Stage.Gold + 100, GameManager.instance.TotalGold);
		Assert.Equal(1, GameManager.instance.BoxItemDestroyCount);
		Assert.Equal(460 + 49, GameManager.instance.MonsterKillCount);
		StageScore score = GameManager.instance.GetStageScore(4, 0);
		Assert.Equal(5, score.Life);
		Assert.Equal(Stage.TotalScore, score.Score);
		Assert.Equal(1, GameManager.instance.HeroNotUseClearCount);

		// 500 kills: achievement 1 shows at the top over the frozen result, closes, and is saved.
		GameObject achieved = GameObject.Find("AchievementEventUI(Clone)");
		Assert.Equal("Challenge complete: Challenge 1", achieved.transform.FindChild("Text").GetComponent<SpriteText>().Text);
		// y 250 places the achievement banner at the top.
		Assert.Equal(250f, achieved.transform.position.y);
		Player.Run(2.5f);
		// The banner closes within 2.5 s even though timeScale is 0.
		Assert.True(achieved == null);
		Assert.Empty(Player.Errors);
		string save = Player.PersistentDataPath;
		// Reset with the same save folder reloads achievement 1 as achieved and achievement 2 as
		// not.
		Player.Reset();
		Player.PersistentDataPath = save;
		Assert.True(DataManager.Instance.ArchivementDataList.Find(a => a.ArchivementNo == 1).Achieved);
		Assert.False(DataManager.Instance.ArchivementDataList.Find(a => a.ArchivementNo == 2).Achieved);
	}

	[Fact]
	public void MidasHandsMakesKillsPayRewardBoxesAndUsesACharge()
	{
		LoadStage();
		// The stage reads the bag when it starts: the booster in the bag, the stage again.
		GameManager.instance.AddInventoryItem(new InventoryItem { ItemNum = 43, ItemType = ItemType_.Etc, Qty = 1 });
		Player.LoadScene("stage");
		// StageNo is set after the load and before the frame that starts the scene.
		GameManager.instance.StageNo = 4;
		Player.Frame();
		Assert.Equal("1 charges left", Find<SpriteText>("StageStartPopup/Midas Touch/text").Text);
		// The booster gives one charge and a 10 % reward-box rate.
		Assert.Equal(10f, Stage.AddRewardBoxItemRate);

		Stage.AddRewardBoxItemRate = 100;		// every kill pays a box
		StartFirstWave().CriticalAction(100000);
		// The kill pays one 100-gold box, and BoxItemDestroyCount is still 0.
		Assert.Equal(100, Stage.BoxGold);
		Assert.Equal(0, GameManager.instance.BoxItemDestroyCount);
		Stage.RunStageFinished();
		int slot;
		// Finishing the stage uses up the charge, so item 43 is no longer in the bag.
		Assert.Null(GameManager.instance.SearchInventoryItem(43, out slot));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void BottomMenuPausesAndDoublesTheSpeed()
	{
		LoadStage();
		Monster bat = StartFirstWave();
		UIStateToggleBtn pause = Find<UIStateToggleBtn>("BottomMenu/Pause");
		UIStateToggleBtn speed = Find<UIStateToggleBtn>("BottomMenu/Speed");

		Tap(pause);
		Assert.Equal("Pause Wave", Stage.ActiveFsmStateName);
		// Pausing stops time, and the bat keeps its position over 1 s with no next wave due.
		Assert.Equal(0f, Time.timeScale);
		Vector3 paused = bat.transform.position;
		Player.Run(1f);
		Assert.Equal(paused, bat.transform.position);
		Assert.False(MonsterManager.Instance.IsNextWave());

		Tap(pause);
		Assert.Equal("Run Wave", Stage.ActiveFsmStateName);
		Assert.Equal(1f, Time.timeScale);
		Tap(speed);
		Assert.Equal(2f, Time.timeScale);
		Tap(pause);
		Tap(pause);
		// Pausing and resuming keeps the doubled speed: the resume returns to 2, not 1.
		Assert.Equal(2f, Time.timeScale);
		Tap(speed);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void NextWaveButtonCallsTheNextWaveOnceTheCurrentOneHasComeInFull()
	{
		LoadStage();
		StartFirstWave();
		UIButton next = Find<UIButton>("status_bar/NextWave EN");
		Player.Frame();
		// The button is disabled while wave 1 is still coming in.
		Assert.False(next.controlIsEnabled);

		Assert.True(Player.RunUntil(() => next.controlIsEnabled, 10f));
		// It enables once all 7 bats of wave 1 are in.
		Assert.Equal(7, MonsterManager.Instance.GetMonsterInstanceCount());
		Tap(next);
		Assert.Equal(2, MonsterManager.Instance.CurrentWave);
		Assert.Equal(1, GameManager.instance.NextWaveFunctionUseCount);
		// Calling the next wave moves to wave 2, counts one use and disables the button again.
		Assert.False(next.controlIsEnabled);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TutorialBlocksOtherTouchesUntilItsStepsAreDone()
	{
		LoadStage(1, false);
		TutorialPopup popup = Object.FindObjectOfType(typeof(TutorialPopup)) as TutorialPopup;
		Assert.Equal("Enemies march along the road. Guard the gate!", popup.m_text.Text);
		// At the first tutorial step, touches on the speed control are disabled.
		Assert.True(TutorialManager.Instance.SearchDisableTouchUI(TutorialManager.TUTORIAL_STEP.SPEED));

		Tap(popup.m_closeBtn);
		Player.Frame();
		popup = Object.FindObjectOfType(typeof(TutorialPopup)) as TutorialPopup;
		// The second popup has no close button, and the warrior control is not blocked.
		Assert.True(popup.m_closeBtn.IsHidden());
		Assert.False(TutorialManager.Instance.SearchDisableTouchUI(TutorialManager.TUTORIAL_STEP.WARRIOR));
		TutorialManager.Instance.OnNextState(TutorialManager.TUTORIAL_STEP.SPEED);
		// Both steps are advanced before the speed tap, and closing that popup clears the
		// tutorial.
		TutorialManager.Instance.OnNextState(TutorialManager.TUTORIAL_STEP.WARRIOR);
		Tap(Find<UIStateToggleBtn>("BottomMenu/Speed"));
		Player.Frame();
		Tap((Object.FindObjectOfType(typeof(TutorialPopup)) as TutorialPopup).m_closeBtn);

		Assert.True(GameManager.instance.TutorialCleared);
		Assert.False(TutorialManager.Instance.SearchDisableTouchUI(TutorialManager.TUTORIAL_STEP.GUIDE_LINE));
		Player.Frame();
		// One frame after clearing, no tutorial popup remains.
		Assert.Null(Object.FindObjectOfType(typeof(TutorialPopup)));
	}
}
