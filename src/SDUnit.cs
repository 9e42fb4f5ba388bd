using UnityEngine;

/// <summary>
/// A small unit figure of the upgrade page; its mark shows whether the chosen upgrade applies to it.
/// </summary>
public class SDUnit : MonoBehaviour
{
	public GameObject m_selectedMark;

	public void Selected(bool selected)
	{
		m_selectedMark.SetActiveRecursively(selected);
	}
}
