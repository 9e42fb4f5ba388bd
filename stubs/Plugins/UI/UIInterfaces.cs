// Plain stand-ins for the UI plug-in's control interfaces, written from this project's calls.
using UnityEngine;

/// <summary>A control as its delegates see it; a component implements these members by itself.</summary>
public interface IUIObject
{
	string name { get; set; }
	GameObject gameObject { get; }
	Transform transform { get; }
}

/// <summary>An item of a UIScrollList, at its place in the list.</summary>
public interface IUIListObject : IUIObject
{
	int Index { get; }
}

public interface IKeyFocusable
{
}

public interface IEZDragDrop
{
}

public class EZDragDropParams
{
}
