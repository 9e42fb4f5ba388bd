/*
 * Keeps the placed units, keyed by GameObject instance ID in both a list and a dictionary, and
 * handles their buying, selling and levelling. Units are built from a prefab chosen by
 * ResourceLoadManager and filled with level 1 stats from DataManager. Normal purchases spend the
 * stage's soul and hero purchases its mana, both held by StageManager, and a placement tile
 * carries the "dispos_no" tag while occupied. Selling, levelling and destroying act on
 * SelectedUnit and SelectedUnitObject, which must both be set to the same unit before those calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitManager : MonoBehaviour
{
	//	-------------------------
	//	Field (클래스 내부에서 사용하는 변수)
	//	-------------------------	
	//	유닛 객체 id (인스턴스 ID)
	List<int> m_unitInstanceIDs = new List<int>();
	/// <summary>
	/// Maps instance ID to the unit object; CreateUnitObject and DestroyUnit keep it in step with
	/// m_unitInstanceIDs, and OnDestroy destroys every object it holds.
	/// </summary>
	Dictionary<int, GameObject> m_unitObjectDic = new Dictionary<int,GameObject>();
	//	선택된 유닛 정보
	Unit m_selectedUnit;
	//	선택된 유닛 객체
	GameObject m_selectedUnitObject;
	//	스테이지 매니저
	StageManager stageManager;
	
	//	-------------------------     
	//	Property (외부 인터페이스)
	//	-------------------------	
	public Dictionary<int, GameObject> UnitObjectDic
	{
		get { return m_unitObjectDic; }
		set { m_unitObjectDic = value; }
	}
	
	public Unit SelectedUnit
	{
		get { return m_selectedUnit; }
		set { m_selectedUnit = value; }
	}
	
	public GameObject SelectedUnitObject
	{
		get { return m_selectedUnitObject; }
		set { m_selectedUnitObject = value; }
	}
	
	//	-------------------------
	//	Public Method
	//	-------------------------
	private static UnitManager s_instance = null;
	/// <summary>
	/// Looks the manager up in the scene on first use and caches it; if none exists it logs and
	/// returns null, and the next call searches again.
	/// </summary>
	public static UnitManager Instance
	{
		get
		{
			if((null == s_instance))
			{
				s_instance = FindObjectOfType( typeof(UnitManager) ) as UnitManager;
	            if((null == s_instance))
				{
					Debug.Log("Fail to get Manager Instance");
				}
			}
			return s_instance;
		}
	}

    /// <summary>
    /// Clearing the static reference makes the next Instance call search the scene again, and every
    /// registered unit object is destroyed along with this manager.
    /// </summary>
    void OnDestroy()
    {
        s_instance = null;

        m_unitInstanceIDs.Clear();
        m_unitInstanceIDs = null;

        foreach (KeyValuePair<int, GameObject> pair in m_unitObjectDic)
        {
            Destroy(pair.Value);
        }

        m_unitObjectDic.Clear();
        m_unitObjectDic = null;

        m_selectedUnit = null;
        m_selectedUnitObject = null;
        stageManager = null;
    }
	
	/// <summary>
	/// StageManager is cached here, so all soul and mana changes below go to the stage manager
	/// present when this one woke.
	/// </summary>
	void Awake()
	{
        stageManager = StageManager.Instance;
	}
	
	//	InstanceID 찾기
	public bool SearchUnitInstanceID(int id)
	{
		// List.Find returns default(int), which is 0, when nothing matches, so a result of 0 is
		// read as not found.
		int foundID = m_unitInstanceIDs.Find (instanceID => instanceID == id);
		
		if(foundID == 0)
		{
			//	해당 id가 없다
			return false;
		}
		return true;		
	}
	
	//	리스트에서 해당 유닛 삭제
	public bool RemoveUnitInstanceID(int id)
	{
		return m_unitInstanceIDs.Remove(id);
	}
	
	
	//	생성된 유닛 갯수 리턴
	public int GetUnitInstanceCount()
	{
		return m_unitInstanceIDs.Count;
	}
	
	//	유닛 생성
	public void CreateUnit(int unitType, Transform target)
	{
		// Maps each unit type to its object name; an unlisted type falls through and creates
		// nothing.
		switch(unitType)
		{
		//	일반유닛
		case Constant.SOLDIER:
				CreateUnitObject(unitType, target, "soldier");
				break;
		case Constant.WARRIOR:
				CreateUnitObject(unitType, target, "warrior");
				break;	
		case Constant.SWORDMASTER:
				CreateUnitObject(unitType, target, "swordmaster");
				break;
		case Constant.LANCER:
				CreateUnitObject(unitType, target, "lancer");
				break;
		case Constant.LANCEMASTER:
				CreateUnitObject(unitType, target, "lancemaster");
				break;
		case Constant.ARCHER:
				CreateUnitObject(unitType, target, "archer");
				break;
		case Constant.DUALSHOOTER:
				CreateUnitObject(unitType, target, "dualShooter");
				break;
		case Constant.WILDSHOOTER:
				CreateUnitObject(unitType, target, "wildShooter");
				break;
		case Constant.MARKER:
				CreateUnitObject(unitType, target, "marker");
				break;
		case Constant.SNIPER:
				CreateUnitObject(unitType, target, "sniper");
				break;
		case Constant.MAGE:
				CreateUnitObject(unitType, target, "mage");
				break;
		case Constant.MAGICIAN:
				CreateUnitObject(unitType, target, "magician");
				break;		
		case Constant.SORCERER:
				CreateUnitObject(unitType, target, "sorcerer");
				break;	
		case Constant.WIZARD:
				CreateUnitObject(unitType, target, "wizard");
				break;	
		case Constant.SAGE:
				CreateUnitObject(unitType, target, "sage");
				break;
		case Constant.ASSASSIN:
				CreateUnitObject(unitType, target, "assassin");
				break;
		case Constant.WITCH:
				CreateUnitObject(unitType, target, "witch");
				break;
		case Constant.DEFENDER:
				CreateUnitObject(unitType, target, "defender");
				break;
		case Constant.SUMMONER:
				CreateUnitObject(unitType, target, "summoner");
				break;
		}
	}

	/// <summary>
	/// 유닛 생성
	/// </summary>
	/// <param name="unitType">유닛 타입</param>
	/// <param name="target">판때기</param>
	/// <param name="name">객체 이름</param>
	public void CreateUnitObject(int unitType, Transform target, string name) 
	{
		GameObject unitObject = null;

		//	z값 설정
		float unitZ = target.position.z + 4.0f - 6.0f;

		//	프리팹
		// Variant 1 is the in-game prefab. The gallery preview uses variant 4 of the same unit
		// type.
		string resourceKey = ResourceLoadManager.Instance.GetUnitResourceKey(unitType, 1);
		// The fields below are set without a check, so the instantiated prefab must carry a Unit
		// component.
		unitObject = (GameObject)Instantiate (ResourceLoadManager.Instance.GetResourceGameObject(resourceKey));
	
		//	유닛 정보
		UnitData unitData = DataManager.Instance.GetUnitData(unitType);
		// Stats come from level 1 of the unit's data, matching Level = 1 below; LevelUpUnit later
		// overwrites the same fields from a higher level.
		Unit unit = unitObject.GetComponent<Unit>();
		unit.DisPositionMap = target;
		unit.Type = unitType;
		unit.Kind = unitData.Kind;
		unit.UnitName = unitData.Name;
		unit.AttackType = unitData.AttackType;
		unit.AttackAttribute = unitData.AttackAttribute;
		unit.Level = 1;
		unit.AttackPower = unitData.GetLevelData(1).AttackPower;
		unit.RangeDistance = unitData.GetLevelData(1).AttackRange;
		unit.CoolTimeSeconds = unitData.GetLevelData(1).AttackSpeed;
		unit.Price = unitData.GetLevelData(1).Price;
		unit.SellPrice = unitData.GetLevelData(1).SellPrice;
		unit.PassiveSkillLevel = unitData.Skill1Level;
		unit.ActiveSkill1Level = unitData.Skill2Level;
		unit.ActiveSkill2Level = unitData.Skill3Level;
		unit.EquipSlot = unitData.EquipSlot;

		unitObject.name = name;
		// The unit sits 2 units in front of the tile along z (z + 4 - 6): a tile at z 0 puts the
		// unit at z -2.
		unitObject.transform.position = new Vector3(target.position.x, target.position.y, unitZ);
		unitObject.tag = "unit";
		
		if( unitObject != null)
		{
			// The same instance ID goes into both collections, which is what DestroyUnit removes
			// later.
			m_unitInstanceIDs.Add(unitObject.GetInstanceID());
			m_unitObjectDic.Add (unitObject.GetInstanceID(), unitObject);
		}
	}

	//=====================================================================
	//	프리뷰 유닛 생성(겔러리에서 사용)
	//=====================================================================
	public GameObject CreatePreviewUnitObject(int unitType, Transform target, string name) 
	{
		GameObject unitObject = null;

		//	z값 설정
		float unitZ = target.position.z + 4.0f - 6.0f;
		
		//	프리팹
		string resourceKey = ResourceLoadManager.Instance.GetUnitResourceKey(unitType, 4);
		unitObject = (GameObject)Instantiate (ResourceLoadManager.Instance.GetResourceGameObject(resourceKey));
		
		unitObject.name = name;
		// Same z rule as CreateUnitObject, but the preview is registered in neither collection and
		// gets no Unit stats.
		unitObject.transform.position = new Vector3(target.position.x, target.position.y, unitZ);

		//	유닛 정보
		UnitData unitData = DataManager.Instance.GetUnitData(unitType);

		int upgradeLevel = unitData.UpgradeLevel;
		UpgradeLevelData upgradeLevelData = null;

		float range = 0.0f;
		if(unitData.AttackType == UnitAttackType_.Sword)
		{
			upgradeLevelData = DataManager.Instance.GetUpgradeData(ConstUnitUpgradeType.Sword).GetLevelData(upgradeLevel);
		}
		else if(unitData.AttackType == UnitAttackType_.Bow)
		{
			upgradeLevelData = DataManager.Instance.GetUpgradeData(ConstUnitUpgradeType.Bow).GetLevelData(upgradeLevel);
		}
		else if(unitData.AttackType == UnitAttackType_.Magic)
		{
			upgradeLevelData = DataManager.Instance.GetUpgradeData(ConstUnitUpgradeType.Magic).GetLevelData(upgradeLevel);
		}
		// A positive upgrade AttackRange is a percentage of the level 1 range: a base of 100 with
		// an upgrade of 120 gives 100 × 1.2 = 120; zero or less keeps the base range.
		if(upgradeLevelData.AttackRange > 0.0f)
		{	
			range = unitData.GetLevelData(1).AttackRange * (upgradeLevelData.AttackRange / 100.0f);
		}
		else
		{
			range = unitData.GetLevelData(1).AttackRange;
		}


		//	범위 원 표시	
		Vector3 rangePosition = new Vector3(unitObject.transform.position.x, unitObject.transform.position.y, -4.1f);
		RangeCircle rangeCircle = GUIResourceHelper.Instance.RangeCircle(rangePosition, range);
		// Parenting makes the circle follow the preview and be destroyed with it.
		rangeCircle.transform.parent = unitObject.transform;
		
		//	idle 애니메이션
		unitObject.transform.FindChild("body").GetComponent<tk2dAnimatedSprite>().Play("front_idle");
		
		return unitObject;
	}
	
	//	유닛 전직 비용 감소
	public int BuyPriceAvantage()
	{
		// The discount is the ClassChangeAvantage of the selected unit's current level, and 0 when
		// nothing is selected.
		if(SelectedUnit != null)
		{
			return DataManager.Instance.GetUnitData(m_selectedUnit.Type).GetLevelData(m_selectedUnit.Level).ClassChangeAvantage;
		}
		else
		{
			return 0;
		}
	}
	
	//	유닛 구입
	public bool BuyUnit(int unitType, bool isDisposition, Transform target)
	{
		// With isDisposition the tile is claimed first by tagging it, so a second purchase on the
		// same tile is refused; without it the price is reduced by BuyPriceAvantage.
		int decPrice = 0;
		if(isDisposition)
		{
		    //  중복 배치 체크
		    if(target.tag.Equals("dispos_no"))
		    {
		        return false;
		    }

            //  배치불가 표시시
			target.tag = "dispos_no";
		}
		else
		{
			//	전직 비용 감소		
			decPrice = BuyPriceAvantage();
		}
		
		//	소울 감소
		int price = DataManager.Instance.GetUnitData(unitType).GetLevelData(1).Price - decPrice;
	
		// EnableBuyUnut recomputes the same discounted price and compares it with the current
		// soul: price 100 with discount 30 gives 70, and soul of 70 passes.
		if(EnableBuyUnut(unitType, isDisposition))
		{
			stageManager.CurrentSoul -= price;
			CreateUnit(unitType, target);
			return true;
		}
		else
		{
			// Resetting the tag on failure frees the tile again; only a tile claimed by this call
			// is reset.
			if(isDisposition)
				target.tag = "dispos_yes";	//	구입 실패: 타일을 다시 비운다
			return false;
		}
	}

    //  마나로 구에는 영웅급 유닛
    public bool BuyHeroUnit(int unitType, bool isDisposition, Transform target)
    {
        // Works like BuyUnit but with no discount and paid in mana.
        if (isDisposition)
        {
            //  중복 배치 체크
            if (target.tag.Equals("dispos_no"))
            {
                return false;
            }

            //  배치불가 표시시
            target.tag = "dispos_no";
        }

        //  마나 감소
        int price = DataManager.Instance.GetUnitData(unitType).GetLevelData(1).Price;

        if (EnableBuyHeroUnut(unitType))
        {
            stageManager.CurrentMana -= price;
            CreateUnit(unitType, target);
            
            //  영웅유닛 배치 상태 변경
            StageManager.Instance.SetDispositionHero(unitType);
            // The hero is recorded in StageManager after its object is created, and the
            // placed-hero flag is raised only if not already set.
            if (!StageManager.Instance.IsDispositionHero)
            {
                StageManager.Instance.IsDispositionHero = true;
            }
            return true;
        }
        else
        {
            if (isDisposition)
                target.tag = "dispos_yes";  //  구입 실패: 타일을 다시 비운다
            return false;
        }
    }

	public bool EnableBuyUnut(int unitType, bool isDisposition)
	{
		int decPrice = 0;
		if(!isDisposition)
		{
			//	전직 비용 감소		
			decPrice = BuyPriceAvantage();
		}
		//	소울 감소
		int price = DataManager.Instance.GetUnitData(unitType).GetLevelData(1).Price - decPrice;
	
		// Equal counts as affordable: soul 50 against a price of 50 passes.
		if(stageManager.CurrentSoul >= price)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

    public bool EnableBuyHeroUnut(int unitType)
    {
        //  마나 감소
        int price = DataManager.Instance.GetUnitData(unitType).GetLevelData(1).Price;

        if (stageManager.CurrentMana >= price)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
	
	//	유닛 판매
	public void SellUnit()
	{
		// Unity defers Destroy to the end of the frame, so SelectedUnit's sell price and tile are
		// still readable on the lines after DestroyUnit.
		DestroyUnit();
		
		stageManager.CurrentSoul += SelectedUnit.SellPrice;
		SelectedUnit.DisPositionMap.tag = "dispos_yes";
		
		//	판매횟수 
		GameManager.instance.UnitSellCount++;
	}
	
	
    //  영웅유닛 판매
    public void SellHeroUnit()
    {
        DestroyUnit();

        stageManager.CurrentMana += SelectedUnit.SellPrice;
        // Hero selling refunds mana instead of soul and clears the hero's placement record in
        // StageManager.
        StageManager.Instance.RemoveDispositionHero(SelectedUnit.Type);
        SelectedUnit.DisPositionMap.tag = "dispos_yes";

        GameManager.instance.UnitSellCount++;
    }

	//	유닛 레벨업
	public bool LevelUpUnit()
	{

		UnitLevelData unitLevelData;
		// LevelUpEnable both checks affordability and hands back the next level's data; the
		// selected unit's stats are then overwritten with it and the price is taken from soul.
		if(LevelUpEnable(out unitLevelData))
		{
			stageManager.CurrentSoul -= unitLevelData.Price;			
			m_selectedUnit.Level = unitLevelData.Level;		
			m_selectedUnit.AttackPower = unitLevelData.AttackPower;
			m_selectedUnit.RangeDistance = unitLevelData.AttackRange;	
			m_selectedUnit.CoolTimeSeconds = unitLevelData.AttackSpeed;
			m_selectedUnit.Price = unitLevelData.Price;
			m_selectedUnit.SellPrice = unitLevelData.SellPrice;	

			//	유닛 레벨 표시
			m_selectedUnit.ShowUnitLevel(unitLevelData.Level);
			//	업그레이드 정보 적용
			m_selectedUnit.ApplyEquipItemAbility(false);
			
			return true;
		}
		return false;
	}
	
	//	영웅유닛 레벨업
	public bool LevelUpHeroUnit()
	{
		UnitLevelData unitLevelData;
		
		if(LevelUpEnable(out unitLevelData))
		{
			// Same as LevelUpUnit except the price comes out of mana.
			stageManager.CurrentMana -= unitLevelData.Price;
			
			m_selectedUnit.Level = unitLevelData.Level;
			m_selectedUnit.AttackPower = unitLevelData.AttackPower;
			m_selectedUnit.RangeDistance = unitLevelData.AttackRange;	
			m_selectedUnit.CoolTimeSeconds = unitLevelData.AttackSpeed;
			m_selectedUnit.Price = unitLevelData.Price;
			m_selectedUnit.SellPrice = unitLevelData.SellPrice;	
			
			//	유닛 레벨 표시
			m_selectedUnit.ShowUnitLevel(unitLevelData.Level);
			//	업그레이드 정보 적용
			m_selectedUnit.ApplyEquipItemAbility(false);
			
			return true;
		}
		return false;
	}
	
	//	레벨업 가능여부, 레벨 정보
	public bool LevelUpEnable(out UnitLevelData levelData)
	{
		// A unit at the cap fails early: a normal unit already at ConstMaxUnitLevel.NORMAL gets
		// the max level's data and false, so levelData is assigned on every path.
		int nextLevel = SelectedUnit.Level + 1;
		int maxLevel = 0;
		
		if(SelectedUnit.Kind == UnitKind_.Normal)
		{
			maxLevel = ConstMaxUnitLevel.NORMAL;
		}
		else
		{
			maxLevel = ConstMaxUnitLevel.HERO;
		}
		
		//	최고 레벨 체크
		if(nextLevel > maxLevel)
		{
			levelData = DataManager.Instance.GetUnitData(SelectedUnit.Type).GetLevelData(maxLevel); 
			return false;
		}
		
		//	업그레이드 할 레벨 정보 가져오기
		levelData = DataManager.Instance.GetUnitData(SelectedUnit.Type).GetLevelData(nextLevel); 
		
		//	가격 체크
		int price = levelData.Price;
		
		//	체크
		if(SelectedUnit.Kind == 1)
		{
			// Kind 1 is checked against soul and any other kind against mana.
			if(stageManager.CurrentSoul >= price)
			{
				return true;
			}
		}
		else
		{
			if(stageManager.CurrentMana >= price)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Overload for callers that need only the yes or no answer.
	/// </summary>
	public bool LevelUpEnable()
	{
		UnitLevelData tempLevelData;
		return LevelUpEnable(out tempLevelData);
	}
	
	//	최고 레벨 구하기
	public int GetMaxLevel()
	{
		// Same cap choice as LevelUpEnable, by the selected unit's Kind.
		int maxLevel = 0;
		
		if(SelectedUnit.Kind == UnitKind_.Normal)
		{
			maxLevel = ConstMaxUnitLevel.NORMAL;
		}
		else
		{
			maxLevel = ConstMaxUnitLevel.HERO;
		}
		
		return maxLevel;
	}
		
	//	유닛 오브젝트 제거
	public void DestroyUnit()
	{
		// Removes the selected unit from both collections by its instance ID before destroying it;
		// a unit with an active skill 1 also has that buff cleared in StageManager by skill
		// number.
		RemoveUnitInstanceID(SelectedUnitObject.GetInstanceID()); 
		m_unitObjectDic.Remove(SelectedUnitObject.GetInstanceID());
		
		//	유닛에 액티브 스킬 1이 있을 경우 버프상태 중지
		if(SelectedUnit.ActiveSkill1 != null)
		{
			StageManager.Instance.RemoveBuffState(SelectedUnit.ActiveSkill1.SkillNum, 0);
		}

        
		Destroy(SelectedUnitObject);
	}
}
