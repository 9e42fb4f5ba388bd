using UnityEngine;

/// <summary>
/// Placement UI of the heroes: bought, levelled up and sold for mana, one of each unlocked hero on
/// the map. On a selected hero with a special skill (once it is unlocked) the skill button starts
/// the hero skill intro while the skill is ready.
/// </summary>
public class HeroDispositionUI : UnitDispositionUI
{
	public UIButton skillButton;

	protected override void Start()
	{
		base.Start();
		skillButton.gameObject.active = isSelectedMode && unitManager.SelectedUnit.ActiveSkill2 != null && GameManager.instance.UnlockHeroSpecialSkill;
		skillButton.AddInputDelegate(SkillButtonDelegate);
	}

	protected override void CheckDisableUI()
	{
		base.CheckDisableUI();
		if (skillButton.gameObject.active)
		{
			skillButton.controlIsEnabled = unitManager.SelectedUnit.ActiveSkill2.EnableInvokeSkill();
		}
	}

	protected override bool IsUnlockUnit(int unitType)
	{
		if (!GameManager.instance.SearchUnlockHero(unitType))
		{
			return false;
		}
		foreach (GameObject unitObject in unitManager.UnitObjectDic.Values)
		{
			if (unitObject.GetComponent<Unit>().Type == unitType)
			{
				return false;
			}
		}
		return true;
	}

	protected override int GetPrice(int unitType)
	{
		return DataManager.Instance.GetUnitData(unitType).GetLevelData(1).Price;
	}

	protected override bool EnableBuy(int unitType, bool isDisposition)
	{
		return unitManager.EnableBuyHeroUnut(unitType);
	}

	protected override bool Buy(int unitType, bool isDisposition)
	{
		return unitManager.BuyHeroUnit(unitType, isDisposition, dispositionTarget);
	}

	protected override bool LevelUp()
	{
		return unitManager.LevelUpHeroUnit();
	}

	protected override void Sell()
	{
		unitManager.SellHeroUnit();
	}

	//	필살기: 인트로가 끝나면 유닛 FSM 으로 "Skill 2"
	private void SkillButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP || Input.touchCount > 1)
		{
			return;
		}
		GameObject intro = (GameObject)Instantiate(Resources.Load("UI/stage/HeroSkillIntro"));
		intro.transform.position = new Vector3(Camera.mainCamera.transform.position.x, Camera.mainCamera.transform.position.y, -50f);
		GameManager.instance.HeroSpecialSkillUseCount++;
		DestoryUI();
	}
}
