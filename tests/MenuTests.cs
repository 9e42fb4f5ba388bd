using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static void Tap(Component control)
	{
		POINTER_INFO ptr = new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.TAP, targetObj = (IUIObject)control };
		((AutoSpriteControlBase)control).OnInput(ref ptr);
		Player.Frame();
	}

	static T Find<T>(string path) where T : Component
	{
		return GameObject.Find(path).GetComponent<T>();
	}

	static T Get<T>() where T : Object
	{
		return (T)Object.FindObjectOfType(typeof(T));
	}

	// The loading images come with the main menu's assets, as the title loads them.
	static void LoadLoadingImages()
	{
		AssetManager.instance.StartCoroutine(GameManager.instance.LoadAssets("main_menu"));
		Assert.True(Player.RunUntil(() => AssetManager.instance.GetAsset("LoadingImages") != null, 1f));
	}

	[Fact]
	public void LoadingScreenShowsOneOfSevenImagesAndLoadsTheStageOnceItsAssetsAreIn()
	{
		Player.Reset();
		bool assetsIn = false;
		Player.RegisterScene("stage", () => assetsIn = AssetManager.instance.GetAsset("Stage") != null);
		LoadLoadingImages();

		GameManager.instance.DoSceneLoadStage();
		Player.Frame();
		SimpleSprite image = Get<Stage_Loading>().GetComponentInChildren<SimpleSprite>();
		Assert.Contains(image.name, new[] { "1", "2", "3", "4", "5", "6", "7" });
		Assert.Equal(9, image.gameObject.layer);
		Assert.True(Player.RunUntil(() => Application.loadedLevelName == "stage", 5f));
		Assert.True(assetsIn);

		// StageLoder goes on to the stage at once; PrepareLoad adds its scene to the open one.
		Player.LoadScene("menu");
		new GameObject("loader").AddComponent<StageLoder>();
		Player.Frame();
		Player.Frame();
		Assert.Equal("stage", Application.loadedLevelName);
		GameObject kept = new GameObject("kept");
		kept.AddComponent<PrepareLoad>().m_nextScene = "stage";
		Player.Run(0.2f);
		Assert.True(kept != null);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void StageSelectListsTheThemesStagesLocksTheUnreachedAndStartsTheChosenOne()
	{
		Player.Reset();
		Scenes.Register();
		bool started = false;
		Player.RegisterScene("stage", () => started = GameManager.instance.StageNo == 17);
		LoadLoadingImages();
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
		Assert.NotNull(items[0].transform.FindChild("perfect_indicate"));
		Assert.Equal("16", list.stageNumber.Text);
		Assert.Equal("5 / 5", list.lifeText.Text);
		Assert.Equal("02:05", list.timeText.Text);
		Assert.Equal("900", list.ScoreText.Text);

		UIButton start = Find<UIButton>("Menu UI Controller/Start");
		list.GetComponent<UIScrollList>().ScrollToItem(2, 0.5f);
		Player.Frame();
		Assert.False(list.m_selectedStage.enabled);
		Player.Run(0.6f);
		Assert.True(list.m_selectedStage.enabled);
		Assert.Equal(18, GameManager.instance.StageNo);
		Assert.False(start.controlIsEnabled);
		Assert.Equal("--", list.ScoreText.Text);

		list.GetComponent<UIScrollList>().ScrollToItem(1, 0f);
		Tap(start);
		Assert.True(Player.RunUntil(() => Application.loadedLevelName == "stage", 5f));
		Assert.True(started);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TestSpritePlacesItsPhotoInFrontAndTestButtonTakesTaps()
	{
		Player.Reset();
		new GameObject("sprite").AddComponent<TestSprite>();
		GameObject buttonObj = new GameObject("button");
		BTButton button = buttonObj.AddComponent<BTButton>();
		buttonObj.AddComponent<TestBtn>().btn = button;
		Player.Frame();

		SimpleSprite photo = Get<SimpleSprite>();
		Assert.Equal("photo 1", photo.name);
		Assert.Equal(new Vector3(0, 0, -10), photo.transform.position);
		Tap(button);
		Assert.Empty(Player.Errors);
	}
}
