// Plain stand-ins for the UI plug-in's scroll list and its item container, written from this project's calls.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps its items in order (each a UIListItemContainer under the list's object). ScrollToItem
/// takes scrollTime real seconds, during which listMoved is true, then shows the item it rests on
/// (active again if it was hidden) and calls the snapped delegates.
/// </summary>
public class UIScrollList : MonoBehaviour
{
	public delegate void ItemSnappedDelegate(IUIListObject item);

	List<UIListItemContainer> m_items = new List<UIListItemContainer>();
	ItemSnappedDelegate m_snappedDelegate;
	int m_scroll;

	public bool listMoved { get; private set; }

	public void AddItemSnappedDelegate(ItemSnappedDelegate del)
	{
		m_snappedDelegate += del;
	}

	public void AddItem(GameObject itemObj)
	{
		UIListItemContainer item = itemObj.GetComponent<UIListItemContainer>();
		if (item == null)
			item = itemObj.AddComponent<UIListItemContainer>();
		item.Index = m_items.Count;
		itemObj.transform.parent = transform;
		m_items.Add(item);
	}

	public IUIListObject CreateItem(GameObject prefab)
	{
		GameObject itemObj = (GameObject)Instantiate(prefab);
		AddItem(itemObj);
		return m_items[m_items.Count - 1];
	}

	public IUIListObject GetItem(int index)
	{
		return m_items[index];
	}

	public void ScrollToItem(int index, float scrollTime)
	{
		if (m_items.Count == 0)
			return;
		IUIListObject item = m_items[Mathf.Clamp(index, 0, m_items.Count - 1)];
		m_scroll++;
		if (scrollTime <= 0f)
		{
			Snap(item);
			return;
		}
		listMoved = true;
		StartCoroutine(Scroll(item, scrollTime, m_scroll));
	}

	IEnumerator Scroll(IUIListObject item, float scrollTime, int scroll)
	{
		float end = Time.realtimeSinceStartup + scrollTime;
		while (Time.realtimeSinceStartup < end)
		{
			yield return null;
			if (scroll != m_scroll)
				yield break;
		}
		Snap(item);
	}

	void Snap(IUIListObject item)
	{
		listMoved = false;
		item.gameObject.SetActiveRecursively(true);
		if (m_snappedDelegate != null)
			m_snappedDelegate(item);
	}
}

/// <summary>A list item that keeps track of the controls placed in it.</summary>
public class UIListItemContainer : MonoBehaviour, IUIContainer, IUIListObject
{
	List<GameObject> m_children = new List<GameObject>();
	List<GameObject> m_subjects = new List<GameObject>();

	public int Index { get; set; }

	public void AddChild(GameObject go)
	{
		m_children.Add(go);
	}

	public void RemoveChild(GameObject go)
	{
		m_children.Remove(go);
	}

	public void AddSubject(GameObject go)
	{
		m_subjects.Add(go);
	}

	public void RemoveSubject(GameObject go)
	{
		m_subjects.Remove(go);
	}
}
