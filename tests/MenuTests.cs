/*
 * Plays the game's menus and popups on the simulated player: the loading screen, stage select,
 * development test scene, title and options, options and the debug panel inside a stage, the
 * result popup, stage dialogue and the review popup. Controls are pressed with Play.Tap and
 * objects found with Play.Find and Play.Get, while Player.Run and RunUntil move the clock on. The
 * private LoadStage wraps Play.LoadStage and then registers empty scenes that log the scene name
 * and the current stage number, so a test can see where a button leads.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	/// <summary>The example's stage scene without its auto player; the scenes left for record what is loaded.</summary>
	static List<string> LoadStage(int stageNo)
	{
		Play.LoadStage(stageNo);
		List<string> loaded = new List<string>();
		// Registered after Play.LoadStage, these take the place of the example's scenes of the
		// same names, so leaving the stage builds nothing and only records, for example,
		// "stage_select 9".
		foreach (string scene in new[] { "stage", "stage_select", "upgrade", "shop" })
			Player.RegisterScene(scene, () => loaded.Add(scene + " " + GameManager.instance.StageNo));
		return loaded;
	}

	[Fact]
	public void LoadingScreenShowsOneOfSevenImagesAndLoadsTheStageOnceItsAssetsAreIn()
	{
		Player.Reset();
		Scenes.Register();
		// The assets must be loadable because the loading screen waits for them before it goes on
		// to the stage.
		Assert.True(Scenes.LoadAssetsOnTheWay());
		GameManager.instance.StageNo = 4;

		GameManager.instance.DoSceneLoadStage();
		Player.Frame();
		SimpleSprite image = Get<Stage_Loading>().GetComponentInChildren<SimpleSprite>();
		// Which of the seven images is shown may vary, so any of the seven names passes.
		Assert.Contains(image.name, new[] { "1", "2", "3", "4", "5", "6", "7" });
		Assert.Equal(9, image.gameObject.layer);
		// The stage gets up to 5 s to load; by then the Stage asset must be held by AssetManager.
		Assert.True(Player.RunUntil(() => Application.loadedLevelName == "stage", 5f));
		Assert.NotNull(AssetManager.instance.GetAsset("Stage"));

		// StageLoder's scene goes on to the stage at once; PrepareLoad adds its scene to the development test scene.
		Player.LoadScene("stage_loader");
		Player.Frame();
		Assert.Equal("stage", Application.loadedLevelName);
		Player.LoadScene("dev_test");
		Player.Run(0.2f);
		Assert.NotNull(GameObject.Find("Test Objects"));
		// Player.Log lines of the form "Loading scene X" give the full load order, and
		// Substring(14) cuts off that 14-character prefix; "effects" at the end is the scene
		// PrepareLoad adds.
		Assert.Equal(new[] { "stage", "stage_loader", "stage", "dev_test", "effects" },
			Player.Log.Where(l => l.StartsWith("Loading scene ")).Select(l => l.Substring(14)));
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void StageSelectListsTheThemesStagesLocksTheUnreachedAndStartsTheChosenOne()
	{
		Player.Reset();
		Scenes.Register();
		Assert.True(Scenes.LoadAssetsOnTheWay());
		GameManager.instance.Theme = 2;	// stages 16-30
		GameManager.instance.SetStageScore(15, 0, 3, 80f, 500);
		GameManager.instance.SetStageScore(16, 0, 5, 125.4f, 900);
		Player.LoadScene("stage_select");
		Player.Frame();

		ScrollController list = Find<ScrollController>("Menu UI Controller/Stage List");
		UIListItemContainer[] items = list.GetComponentsInChildren<UIListItemContainer>();
		System.Func<int, tk2dSprite> image = i => items[i].GetComponentInChildren<tk2dSprite>();
		Assert.Equal(15, items.Length);
		Assert.Equal(15, image(0).spriteId);	// map_015
		Assert.Equal(1f, image(1).color.r);	// 16 cleared: 17 open
		Assert.True(image(2).color.r < 0.6f);	// 17 not cleared: 18 locked
		Assert.NotNull(items[2].transform.FindChild("locked"));
		// Stage 16 was scored with 5 lives, so its item shows the perfect indicator.
		Assert.NotNull(items[0].transform.FindChild("perfect_indicate"));
		Assert.Equal("16", list.stageNumber.Text);
		// The details show stage 16's record: 5 of 5 lives, 125.4 s shown as 02:05 (125 s = 2 min
		// 5 s) and a score of 900.
		Assert.Equal("5 / 5", list.lifeText.Text);
		Assert.Equal("02:05", list.timeText.Text);
		Assert.Equal("900", list.ScoreText.Text);

		UIButton start = Find<UIButton>("Menu UI Controller/Start");
		// While the list scrolls to item 2 over 0.5 s the selection marker is hidden; once the
		// list stops, the marker shows and stage 18 is chosen. Because 18 is locked, Start is
		// disabled and the score reads "--".
		list.GetComponent<UIScrollList>().ScrollToItem(2, 0.5f);
		Player.Frame();
		Assert.False(list.m_selectedStage.enabled);
		Player.Run(0.6f);
		Assert.True(list.m_selectedStage.enabled);
		Assert.Equal(18, GameManager.instance.StageNo);
		Assert.False(start.controlIsEnabled);
		Assert.Equal("--", list.ScoreText.Text);

		// Scrolling to item 1 with no delay chooses stage 17, which is open, so Start loads the
		// stage.
		list.GetComponent<UIScrollList>().ScrollToItem(1, 0f);
		Tap(start);
		Assert.True(Player.RunUntil(() => Application.loadedLevelName == "stage", 5f));
		Player.Frame();
		Tap(Find<UIButton>("StageStartPopup/Start"));
		Assert.True(Player.RunUntil(() => GameObject.FindWithTag("mob") != null, 3f));
		Assert.Equal("skeleton", GameObject.FindWithTag("mob").name);	// stage 17's first wave (16: wolves, 18: salamanders)
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TestSpritePlacesItsPhotoInFrontAndTestButtonTakesTaps()
	{
		Player.Reset();
		Scenes.Register();
		Player.LoadScene("dev_test");
		Player.Frame();

		SimpleSprite photo = Get<SimpleSprite>();
		Assert.Equal("photo 1", photo.name);
		Assert.Equal(new Vector3(0, 0, -10), photo.transform.position);
		Tap(Find<BTButton>("Test Objects/Button"));
		Player.Run(0.1f);
		// After the tap and 0.1 s, the test object's GUITexture shows the texture named earth.
		Assert.Equal("earth", GameObject.Find("Test Objects").guiTexture.texture.name);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TitlePlaysItsMusicItsOptionsSwitchTheSoundsAndTheLanguageForTheNextStartsThenStartGoesToTheMainMenu()
	{
		Player.Reset();
		// The save folder is kept so that the last part of the test can read back what this run
		// saved.
		string saveFolder = Player.PersistentDataPath;
		Scenes.Register();
		Player.LoadScene("logo");
		Assert.True(Player.RunUntil(() => Application.loadedLevelName == "title", 5f));
		SoundManager sound = SoundManager.Instance;
		AudioSource music = Find<TitleMenu>("Menu Buttons").audio;
		// The stub AudioSource is silent and only records clip names; so far only the title clip
		// has played.
		Assert.Equal(new[] { "title" }, music.played);
		Tap(Find<UIButton>("Menu Buttons/Option"));
		OptionPopup options = Get<OptionPopup>();
		Assert.Same(options.gameObject, GameManager.instance.PopupObject);
		Assert.True(options.exitButton.IsHidden() && options.retryButton.IsHidden());
		Assert.Null(options.GetComponentInChildren<DevelopmentPopup>());

		// state reads four switches in order: background music, effects, voice and vibration.
		System.Func<bool[]> state = () => new[] { sound.IsPlayBgm, sound.IsPlayEffect, sound.IsPlayVoice, sound.IsVibrate };
		// Each round taps three buttons, which switch all four flags together, off, on and off
		// again, and the title music follows the background music flag. Every flag is left off for
		// the reload at the end.
		foreach (bool on in new[] { false, true, false })
		{
			Tap(options.bgmBtn);
			Tap(options.soundBtn);
			Tap(options.vibrateBtn);
			Assert.All(state(), s => Assert.Equal(on, s));
			Assert.Equal(on, music.isPlaying);
		}

		// One tap moves the language from English to Simplified Chinese; the options label and its
		// font change, and the title swaps its start buttons.
		Tap(options.changeButton);
		TitleMenu title = Find<TitleMenu>("Menu Buttons");
		Assert.Equal(LanguageType.SimplifiedChinese, GameManager.instance.Language);
		Assert.Equal("简体中文", options.language.Text);
		Assert.Contains("SimplifiedChinese", options.language.font.text);
		Assert.True(title.chineseStartButton.gameObject.active && !title.englishStartButton.gameObject.active);

		// After the close and 0.5 s, the popup is destroyed and GameManager's PopupObject is
		// cleared.
		Tap(options.closeButton);
		Player.Run(0.5f);
		Assert.Null(GameManager.instance.PopupObject);
		Assert.Null(Get<OptionPopup>());

		Tap(title.chineseStartButton);
		Assert.True(Player.RunUntil(() => Application.loadedLevelName == "main_menu", 2f));
		Assert.NotNull(AssetManager.instance.GetAsset("LoadingImages"));
		Assert.Empty(Player.Errors);

		// After a reset with the same save folder, the language and the four switches, all off,
		// come back from the save.
		Player.Reset();
		Player.PersistentDataPath = saveFolder;
		Assert.True(GameManager.instance.isSimplifiedChinese());
		sound = SoundManager.Instance;
		Assert.All(state(), s => Assert.False(s));
	}

	[Fact]
	public void InAStageOptionsPauseTellTheStageMenusAndExitAndTheDebugPanelActsOnlyInDebugBuilds()
	{
		var loaded = LoadStage(9);
		Player.Instantiate("UI/DevelopmentPopup");
		Player.Frame();
		// Before the build counts as a debug build, the panel's Money button does nothing and gold
		// stays 0.
		Tap(Find<UIButton>("DevelopmentPopup(Clone)/Money"));
		Assert.Equal(0, GameManager.instance.TotalGold);

		Player.IsDebugBuild = true;
		StageTopMenu top = Find<StageTopMenu>("status_bar");
		StageBottomMenu bottom = Find<StageBottomMenu>("BottomMenu");
		Tap(top.m_optionButton);
		OptionPopup options = Get<OptionPopup>();
		// Opening options in a stage pauses it and shows exit and retry; closing restores
		// timeScale 1 and clears the stage's popup block.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(options.exitButton.IsHidden() || options.retryButton.IsHidden());
		Tap(options.changeButton);
		Assert.True(top.chineseNextWaveButton.gameObject.active && !top.englishNextWaveButton.gameObject.active);
		Assert.True(bottom.m_chineseItemButton.gameObject.active && !bottom.m_englishItemButton.gameObject.active);
		Tap(options.closeButton);
		Player.Run(0.5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Stage.EnableStagePopupBlock);

		Tap(top.m_optionButton);
		DevelopmentPopup panel = Get<OptionPopup>().GetComponentInChildren<DevelopmentPopup>();
		// The six debug buttons are tapped in order; the checks below show each one's effect, the
		// last one bringing up a result popup.
		foreach (UIButton button in new[] { panel.addMoneyButton, panel.addSsenButton, panel.openAllChapterButton,
			panel.clearTutorialButton, panel.openReviewPopupButton, panel.openNextStageButton })
			Tap(button);
		Assert.Equal(1000000, GameManager.instance.TotalGold);
		Assert.Equal(1000, GameManager.instance.TotalSSEN);
		Assert.Equal(100, GameManager.instance.GetStageScore(55, 0).Score);
		Assert.True(GameManager.instance.SearchUnlockTheme(4));
		Assert.Equal(ReviewAcceptState_Enum.LATER, GameManager.instance.ReviewAcceptState);
		Assert.NotNull(Get<ResultPopup>());

		Tap(Get<OptionPopup>().exitButton);
		// Exit leads to stage_select with StageNo still 9.
		Assert.Equal(new[] { "stage_select 9" }, loaded);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ResultShowsTheMedalOfItsModeAndTheTotalsAndItsButtonsLoadTheirScenes()
	{
		var loaded = LoadStage(9);
		Stage.OnGameOver();
		Player.Frame();
		ResultPopup result = Get<ResultPopup>();
		Assert.NotNull(result.transform.FindChild("Medal/MedalFail(Clone)"));
		Assert.Equal(4, result.transform.FindChild("Buttons").childCount);	// no next stage after a fail
		Assert.Equal("Upgrade your units to grow stronger!", result.m_upgradeBalloon.transform.FindChild("text").GetComponent<SpriteText>().Text);
		Tap(result.m_upgradeButton);
		// The upgrade button unpauses the game, loads upgrade and keeps stage_select on the stack
		// for the way back.
		Assert.Equal(new[] { "upgrade 9" }, loaded);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("stage_select", GameManager.instance.PrevSceneStack.Peek());

		// For the win, a fresh stage 9 is loaded and the totals are set on StageManager before
		// RunStageFinished.
		loaded = LoadStage(9);
		Assert.True(Scenes.LoadAssetsOnTheWay());
		Stage.Score = 1000;
		Stage.TotalTakeSoul = 300;
		Stage.TotalTakeMana = 45;
		Stage.BoxGold = 50;
		Stage.PlayTime = 125.4f;
		Stage.RunStageFinished();
		Player.Run(0.5f);
		result = Get<ResultPopup>();
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(result.transform.FindChild("Medal/MedalPerfect(Clone)"));
		// Among the totals, 125.4 s shows as 02:05 and the gold text shows the box gold of 50 in
		// brackets.
		Assert.Equal(new[] { "300", "45", "02:05", "1500", "100 (+50)" },
			new[] { result.soulText, result.manaText, result.timeText, result.totalScoreText, result.goldText }.Select(t => t.Text));
		Assert.NotEmpty(result.m_charName.Text);
		Assert.Single(result.m_charImageFocus.GetComponentsInChildren<tk2dSprite>());
		UIButton next = result.transform.FindChild("Buttons/NextStage button(Clone)").GetComponent<UIButton>();
		Assert.True(next.controlIsEnabled);
		Tap(next);
		Assert.True(Player.RunUntil(() => loaded.Count > 0, 5f));
		// The next-stage button loads the stage with StageNo moved on to 10.
		Assert.Equal(new[] { "stage 10" }, loaded);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void StageDialogueComesInOrderAndGrantsItsRewardsThenTheReviewPopupStoresTheAnswer()
	{
		LoadStage(15);
		// Finishing stage 15 pauses the game, hides the bottom menu and starts the dialogue. Each
		// line's reward is given when that line appears: hero 17 is unlocked with the first line
		// and theme 2 only with the second.
		Stage.OnStageFinished();
		Player.Frame();
		GameEventPopup dialogue = Get<GameEventPopup>();
		Assert.Equal("Witch", dialogue.m_nameText.Text);
		Assert.Equal("Let me help you too.", dialogue.m_eventText.Text);
		Assert.True(GameManager.instance.SearchUnlockHero(17));
		Assert.False(GameManager.instance.SearchUnlockTheme(2));
		Assert.False(GameObject.Find("BottomMenu") != null);
		Assert.Equal(0f, Time.timeScale);

		Tap(dialogue.m_nextButton);
		Assert.Equal("NPC", dialogue.m_nameText.Text);
		Assert.Equal("The road to Blanove is open.", dialogue.m_eventText.Text);
		Assert.True(GameManager.instance.SearchUnlockTheme(2));
		Tap(dialogue.m_nextButton);
		// After the last line the dialogue object is destroyed and the perfect result popup
		// follows.
		Assert.True(dialogue == null);
		Assert.Equal(ResultPopupShowMode.PERFECT, Get<ResultPopup>().ShowMode);

		// The review invitation: later keeps it coming back to the stage select, accept rewards once.
		Player.Reset();
		Scenes.Register();
		// The review popup appears on each stage_select visit until it is accepted: Later only
		// closes it, while Accept grants 15 SSEN and opens the store link once, after which it no
		// longer appears.
		foreach (string answer in new[] { "Later", "Accept" })
		{
			Player.LoadScene("stage_select");
			Player.Frame();
			ReviewEventPopup review = Get<ReviewEventPopup>();
			Assert.Equal("Review the game and get 15 SSEN!", review.m_dscriptionText.Text);
			Tap(review.transform.FindChild(answer).GetComponent<UIButton>());
			Player.Run(0.5f);
			Assert.True(review == null);
		}
		Assert.Equal(ReviewAcceptState_Enum.ACCEPT, GameManager.instance.ReviewAcceptState);
		Assert.Equal(15, GameManager.instance.TotalSSEN);
		Assert.Equal(new[] { "market://details?id=com.example.towerdefense" }, Player.OpenedUrls);
		Player.LoadScene("stage_select");
		Player.Frame();
		Assert.Null(Get<ReviewEventPopup>());
		Assert.Empty(Player.Errors);
	}
}
