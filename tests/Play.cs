using UnityEngine;

/// <summary>What the tests do as a player: tap a control as the GUI plug-in delivers a tap, find objects.</summary>
static class Play
{
	public static void Tap(Component control)
	{
		POINTER_INFO ptr = new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.TAP, targetObj = (IUIObject)control };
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
