using UnityEngine;

/// <summary>What the tests do as a player: load the stage, tap a control as the GUI plug-in delivers a tap, find objects.</summary>
static class Play
{
	public static StageManager Stage { get { return StageManager.Instance; } }

	/// <summary>The example's stage scene.</summary>
	public static void LoadStage(int stageNo = 4, bool tutorialCleared = true)
	{
		Player.Reset();
		Player.Quiet = true;
		Scenes.Register();
		Scenes.LoadAssetsOnTheWay();
		Player.LoadScene("stage");
		GameManager.instance.StageNo = stageNo;
		GameManager.instance.TutorialCleared = tutorialCleared;
		Player.Frame();
	}

	/// <summary>A tap on the control, at a point of the map where that matters.</summary>
	public static void Tap(Component control, Vector3 at = default(Vector3))
	{
		POINTER_INFO ptr = new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.TAP, targetObj = (IUIObject)control };
		ptr.hitInfo.point = at;
		((AutoSpriteControlBase)control).OnInput(ref ptr);
		Player.Frame();
	}

	public static T Find<T>(string path) where T : Component
	{
		return GameObject.Find(path).GetComponent<T>();
	}

	public static T Get<T>() where T : Object
	{
		return (T)Object.FindObjectOfType(typeof(T));
	}
}
