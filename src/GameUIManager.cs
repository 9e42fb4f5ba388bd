using UnityEngine;

/// <summary>
/// The stage's in-game UI. A tap on a free tile opens DispositionPopup; a tap on a tile holding a
/// unit selects it in UnitManager and opens the placement UI of its type. It keeps the capsule
/// item chosen in the bottom menu: a trap waits for a tap on the install guide (placed at the tapped
/// point), an instant item for the use button of its slot.
/// </summary>
public class GameUIManager : MonoBehaviour
{
	GameObject m_selectedItem;
	bool m_isShowDispositionUI;
	UIButton m_tapInstallGuide;
	UIButton m_useItemButton;

	private static GameUIManager s_instance = null;
	public static GameUIManager Instance
	{
		get
		{
			if (null == s_instance)
			{
				s_instance = FindObjectOfType(typeof(GameUIManager)) as GameUIManager;
			}
			return s_instance;
		}
	}

	public GameObject SelectedItem
	{
		get { return m_selectedItem; }
		set { m_selectedItem = value; }
	}

	public bool IsShowDispositionUI
	{
		get { return m_isShowDispositionUI; }
		set { m_isShowDispositionUI = value; }
	}

	void Start()
	{
		m_tapInstallGuide = transform.FindChild("Tap Install Guide").GetComponent<UIButton>();
		m_tapInstallGuide.AddInputDelegate(TapInstallGuideDelegate);
		m_tapInstallGuide.Hide(true);

		//	배치 타일
		foreach (GameObject tile in GameObject.FindGameObjectsWithTag("dispos_yes"))
		{
			tile.GetComponent<UIButton>().AddInputDelegate(TileDelegate);
		}
	}

	void OnDestroy()
	{
		s_instance = null;
	}

	void TileDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP || Input.touchCount > 1)
		{
			return;
		}
		if (m_isShowDispositionUI || m_selectedItem != null || StageManager.Instance.EnableStagePopupBlock || StageManager.Instance.EnableInGameUIBlock)
		{
			return;
		}

		Transform tile = ptr.targetObj.transform;
		if (tile.tag.Equals("dispos_yes"))
		{
			GameObject popup = (GameObject)Instantiate(Resources.Load("UI/stage/DispositionPopup"));
			popup.transform.position = new Vector3(tile.position.x, tile.position.y, -10f);
			popup.GetComponent<DispositionPopup>().DispositionTarget = tile;
			return;
		}

		foreach (GameObject unitObject in UnitManager.Instance.UnitObjectDic.Values)
		{
			Unit unit = unitObject.GetComponent<Unit>();
			if (unit.DisPositionMap == tile)
			{
				UnitManager.Instance.SelectedUnit = unit;
				UnitManager.Instance.SelectedUnitObject = unitObject;
				if (unit.Kind == UnitKind_.Hero)
				{
					CreateHeroDispositionUI(tile);
				}
				else if (unit.AttackType == UnitAttackType_.Sword)
				{
					CreateShortDispositionUI(tile);
				}
				else if (unit.AttackType == UnitAttackType_.Bow)
				{
					CreateLongDispositionUI(tile);
				}
				else
				{
					CreateMagicDispositionUI(tile);
				}
				return;
			}
		}
	}

	public void CreateShortDispositionUI(Transform target)
	{
		CreateDispositionUI("UI/stage/Disposition UI@Short", target);
	}

	public void CreateLongDispositionUI(Transform target)
	{
		CreateDispositionUI("UI/stage/Disposition UI@Long", target);
	}

	public void CreateMagicDispositionUI(Transform target)
	{
		CreateDispositionUI("UI/stage/Disposition UI@Magic", target);
	}

	public void CreateHeroDispositionUI(Transform target)
	{
		CreateDispositionUI("UI/stage/Disposition UI@Hero", target);
	}

	/// <summary>
	/// The UI blocks map scrolling and other popups until its DestoryUI.
	/// </summary>
	void CreateDispositionUI(string path, Transform target)
	{
		GameObject ui = (GameObject)Instantiate(Resources.Load(path));
		ui.transform.position = new Vector3(target.position.x, target.position.y, -10f);
		ui.GetComponent<DispositionUIBase>().DispositionTarget = target;

		m_isShowDispositionUI = true;
		GameManager.instance.EnableMapScroll = false;
		StageManager.Instance.EnableStagePopupBlock = true;
	}

	public void ShowTapInstallGuideUI()
	{
		m_tapInstallGuide.Hide(false);
	}

	public void HideTapInstallGuideUI()
	{
		m_tapInstallGuide.Hide(true);
	}

	//	설치 가이드를 터치한 곳에 트랩 설치
	void TapInstallGuideDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP || Input.touchCount > 1)
		{
			return;
		}
		CapsuleItemIcon item = m_selectedItem.GetComponent<CapsuleItemIcon>();
		HideTapInstallGuideUI();
		m_selectedItem = null;
		item.UseItem(new Vector2(ptr.hitInfo.point.x, ptr.hitInfo.point.y));
	}

	/// <summary>
	/// Shows the "UseBtn" of the slot that holds the selected icon.
	/// </summary>
	public void ShowUseItemButton()
	{
		m_useItemButton = m_selectedItem.transform.parent.FindChild("UseBtn").GetComponent<UIButton>();
		m_useItemButton.SetInputDelegate(UseItemButtonDelegate);
		m_useItemButton.Hide(false);
	}

	public void HideUseItemButton()
	{
		m_useItemButton.Hide(true);
	}

	void UseItemButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP || Input.touchCount > 1)
		{
			return;
		}
		CapsuleItemIcon item = m_selectedItem.GetComponent<CapsuleItemIcon>();
		HideUseItemButton();
		m_selectedItem = null;
		item.UseItem(Vector2.zero);
	}
}
