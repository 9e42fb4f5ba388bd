using UnityEngine;
using System;

/// <summary>
/// The menu buttons of the shop and upgrade scenes: each shows its popup (the one of the same
/// index) and hides the others; the first popup is shown at start.
/// </summary>
public class ShopMenu : MonoBehaviour
{
	public UIButton[]	m_menuBtns;
	public GameObject[]	m_popups;

	private GameObject m_currentShowPopup;

	public GameObject CurrentShowPopup
	{
		get { return m_currentShowPopup; }
	}

	void Start()
	{
		foreach (UIButton btn in m_menuBtns)
		{
			btn.AddInputDelegate(MenuBtnInputDelegate);
		}
		ShowPopup(0);
	}

	private void MenuBtnInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
				return;

			ShowPopup(Array.IndexOf(m_menuBtns, ptr.targetObj));
		}
	}

	private void ShowPopup(int index)
	{
		for (int i = 0; i < m_popups.Length; i++)
		{
			if (i != index)
				m_popups[i].SetActiveRecursively(false);
		}

		m_currentShowPopup = m_popups[index];
		m_currentShowPopup.SetActiveRecursively(true);

		// 상점과 장비 팝업은 보일 때 채운다.
		ShopPopup shopPopup = m_currentShowPopup.GetComponent<ShopPopup>();
		if (shopPopup != null)
			shopPopup.Init();

		EquipPopup equipPopup = m_currentShowPopup.GetComponent<EquipPopup>();
		if (equipPopup != null)
			equipPopup.Init();
	}
}
