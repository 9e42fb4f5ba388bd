using UnityEngine;

/// <summary>
/// Placement UI of one line of units (the short, long and magic views): the view lists the unit
/// buttons with their unit types and the type each is a class change from (0: bought on a free
/// tile). On a free tile it buys; on the selected unit it levels it up, sells it, or at its top
/// level changes its class. The first tap on a unit button shows its preview and range, the second
/// buys it.
/// </summary>
public class UnitDispositionUI : DispositionUIBase
{
	public UIButton[] unitButtons;
	public int[] unitTypes;
	public int[] classChangeFrom;
	public UIButton levelUpButton;
	public UIButton sellButton;

	//	배치된 유닛을 선택해서 열었는지
	protected bool isSelectedMode;

	protected override void Start()
	{
		base.Start();
		isSelectedMode = dispositionTarget.tag.Equals("dispos_no");
		int fromType = 0;
		if (isSelectedMode && unitManager.SelectedUnit.Level == unitManager.GetMaxLevel())
		{
			fromType = unitManager.SelectedUnit.Type;
		}

		for (int i = 0; i < unitButtons.Length; i++)
		{
			bool show = (isSelectedMode ? fromType != 0 && classChangeFrom[i] == fromType : classChangeFrom[i] == 0) && IsUnlockUnit(unitTypes[i]);
			unitButtons[i].gameObject.active = show;
			unitButtons[i].Text = System.Convert.ToString(GetPrice(unitTypes[i]));
			unitButtons[i].AddInputDelegate(UnitButtonDelegate);
		}
		levelUpButton.gameObject.active = isSelectedMode;
		sellButton.gameObject.active = isSelectedMode;
		levelUpButton.AddInputDelegate(LevelUpButtonDelegate);
		sellButton.AddInputDelegate(SellButtonDelegate);
		transform.FindChild("close ui button").GetComponent<UIButton>().AddInputDelegate(CloseButtonDelegate);
	}

	protected override void Update()
	{
		base.Update();
		CheckDisableUI();
	}

	//	살 수 없는 버튼은 비활성
	protected override void CheckDisableUI()
	{
		for (int i = 0; i < unitButtons.Length; i++)
		{
			unitButtons[i].controlIsEnabled = EnableBuy(unitTypes[i], !isSelectedMode);
		}
		if (isSelectedMode)
		{
			levelUpButton.controlIsEnabled = unitManager.LevelUpEnable();
		}
	}

	protected virtual bool IsUnlockUnit(int unitType)
	{
		return GameManager.instance.SearchUnlockUnit(unitType);
	}

	protected virtual int GetPrice(int unitType)
	{
		return DataManager.Instance.GetUnitData(unitType).GetLevelData(1).Price - (isSelectedMode ? unitManager.BuyPriceAvantage() : 0);
	}

	protected virtual bool EnableBuy(int unitType, bool isDisposition)
	{
		return unitManager.EnableBuyUnut(unitType, isDisposition);
	}

	protected virtual bool Buy(int unitType, bool isDisposition)
	{
		return unitManager.BuyUnit(unitType, isDisposition, dispositionTarget);
	}

	protected virtual bool LevelUp()
	{
		return unitManager.LevelUpUnit();
	}

	protected virtual void Sell()
	{
		unitManager.SellUnit();
	}

	private void UnitButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP || Input.touchCount > 1)
		{
			return;
		}
		for (int i = 0; i < unitButtons.Length; i++)
		{
			if (unitButtons[i] == ptr.targetObj)
			{
				OnUnitButton(unitButtons[i], unitTypes[i]);
				return;
			}
		}
	}

	private void OnUnitButton(UIButton button, int unitType)
	{
		if (dispositionSelUnitType != unitType)
		{
			DestroySelectedUI();
			dispositionSelUnitType = unitType;
			CreateSelectedUI(button.transform, unitType);
			return;
		}

		if (!Buy(unitType, !isSelectedMode))
		{
			return;
		}
		//	전직: 새 유닛이 같은 타일에 생기고 기존 유닛은 제거
		if (isSelectedMode)
		{
			unitManager.DestroyUnit();
		}
		DestoryUI();
	}

	private void LevelUpButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && Input.touchCount <= 1 && LevelUp())
		{
			DestoryUI();
		}
	}

	private void SellButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && Input.touchCount <= 1)
		{
			Sell();
			DestoryUI();
		}
	}

	private void CloseButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && Input.touchCount <= 1)
		{
			DestoryUI();
		}
	}
}
