using UnityEngine;

/// <summary>
/// UI object that also supports drag and drop and tracks child and subject GameObjects.
/// </summary>
public interface IUIContainer:IEZDragDrop,IUIObject
{
    void AddChild(GameObject go);
    void RemoveChild(GameObject go);
    void AddSubject(GameObject go);
    void RemoveSubject(GameObject go);
}
