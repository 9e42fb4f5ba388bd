using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A unit placed on a tile (UnitManager sets its data). Every CoolTimeSeconds it fires an Arrow of
/// its power at the nearest live mob within RangeDistance (the stage's power, speed and range buffs
/// raise all three); Monster hands the hits to its passive skill, at the level bought for it in the
/// upgrade menu. A hero runs its special skill through its own FSM: entering "Skill 2" invokes the
/// skill and plays the skill effect, whose end sends "Animation Complete" back to "Idle". It
/// attacks only in "Idle".
/// </summary>
public class Unit : BaseObject
{
	//	-------------------------
	//	Field (뷰에서 지정)
	//	-------------------------
	public ActiveSkill activeSkill1;
	public ActiveSkill activeSkill2;
	public GameObject skillEffect;
	//	패시브 스킬이 계열의 두 번째 스킬 (업그레이드 메뉴의 skill 2: Skill2Level)
	public bool passiveSkill2;

	//	-------------------------
	//	Field (클래스 내부에서 사용하는 변수)
	//	-------------------------
	Transform m_disPositionMap;
	int m_type;
	int m_kind;
	string m_unitName;
	int m_attackType;
	int m_attackAttribute;
	int m_level;
	float m_attackPower;
	float m_rangeDistance;
	float m_coolTimeSeconds;
	int m_price;
	int m_sellPrice;
	int m_passiveSkillLevel;
	int m_activeSkill1Level;
	int m_activeSkill2Level;
	Dictionary<int, InventoryItem> m_equipSlot;
	float m_additionSoul;
	float m_additionMana;

	PassiveSkill m_passiveSkill;
	PlayMakerFSM m_fsm;
	tk2dAnimatedSprite m_bodySprite;
	SpriteText m_levelText;
	//	마지막 공격 이후 지난 시간
	float m_attackTime;

	//	-------------------------
	//	Property (외부 인터페이스)
	//	-------------------------
	public Transform DisPositionMap { get { return m_disPositionMap; } set { m_disPositionMap = value; } }
	public int Type { get { return m_type; } set { m_type = value; } }
	public int Kind { get { return m_kind; } set { m_kind = value; } }
	public string UnitName { get { return m_unitName; } set { m_unitName = value; } }
	public int AttackType { get { return m_attackType; } set { m_attackType = value; } }
	public int AttackAttribute { get { return m_attackAttribute; } set { m_attackAttribute = value; } }
	public int Level { get { return m_level; } set { m_level = value; } }
	public float AttackPower { get { return m_attackPower; } set { m_attackPower = value; } }
	public float RangeDistance { get { return m_rangeDistance; } set { m_rangeDistance = value; } }
	public float CoolTimeSeconds { get { return m_coolTimeSeconds; } set { m_coolTimeSeconds = value; } }
	public int Price { get { return m_price; } set { m_price = value; } }
	public int SellPrice { get { return m_sellPrice; } set { m_sellPrice = value; } }
	public int PassiveSkillLevel { get { return m_passiveSkillLevel; } set { m_passiveSkillLevel = value; } }
	public int ActiveSkill1Level { get { return m_activeSkill1Level; } set { m_activeSkill1Level = value; } }
	public int ActiveSkill2Level { get { return m_activeSkill2Level; } set { m_activeSkill2Level = value; } }
	public Dictionary<int, InventoryItem> EquipSlot { get { return m_equipSlot; } set { m_equipSlot = value; } }
	/// <summary>Percent added to the soul and mana of a mob this unit kills (equipment options).</summary>
	public float AdditionSoul { get { return m_additionSoul; } }
	public float AdditionMana { get { return m_additionMana; } }
	public PassiveSkill PassiveSkill { get { return m_passiveSkill; } }
	public ActiveSkill ActiveSkill1 { get { return activeSkill1; } }
	public ActiveSkill ActiveSkill2 { get { return activeSkill2; } }

	protected override void Start()
	{
		base.Start();
		m_fsm = GetComponent<PlayMakerFSM>();
		m_passiveSkill = GetComponent<PassiveSkill>();
		m_bodySprite = transform.FindChild("body").GetComponent<tk2dAnimatedSprite>();
		m_levelText = transform.FindChild("level").GetComponent<SpriteText>();
		m_levelText.Text = "Lv." + m_level;
		m_bodySprite.Play("front_idle");

		ApplyEquipItemAbility(true);
		//	배치 후 첫 공격은 바로
		m_attackTime = m_coolTimeSeconds;
	}

	protected override void Update()
	{
		base.Update();
		CountCoolTime(activeSkill1);
		CountCoolTime(activeSkill2);

		//	스킬 시전 중에는 공격하지 않는다
		if (m_fsm != null && !m_fsm.ActiveStateName.Equals("Idle"))
		{
			return;
		}

		m_attackTime += Time.deltaTime;
		if (m_attackTime < m_coolTimeSeconds / BuffRate(BuffValueKind_Enum.SPEED))
		{
			return;
		}

		// Stays ready while nothing is in range, so the next mob that enters is shot at once.
		GameObject target = SearchTarget();
		if (target != null)
		{
			m_attackTime = 0f;
			Attack(target);
		}
	}

	void CountCoolTime(ActiveSkill skill)
	{
		if (skill != null && skill.CoolTimeLeft < skill.CoolTime)
		{
			skill.CoolTimeLeft += Time.deltaTime;
		}
	}

	//	스테이지 버프 (공격력, 공격속도, 사정거리 %)
	float BuffRate(BuffValueKind_Enum kind)
	{
		float rate = 1f;
		foreach (float value in StageManager.Instance.GetBuffValues((int)kind))
		{
			rate += value / 100f;
		}
		return rate;
	}

	//	사정거리 안의 가장 가까운 몬스터
	GameObject SearchTarget()
	{
		GameObject target = null;
		float nearest = m_rangeDistance * BuffRate(BuffValueKind_Enum.RANGE);
		foreach (GameObject mob in GameObject.FindGameObjectsWithTag("mob"))
		{
			if (mob.GetComponent<Monster>().CurrentHp <= 0f)
			{
				continue;
			}
			float distance = Vector2.Distance(mob.transform.position, transform.position);
			if (distance <= nearest)
			{
				nearest = distance;
				target = mob;
			}
		}
		return target;
	}

	void Attack(GameObject target)
	{
		GameObject arrowObject = (GameObject)Instantiate(Resources.Load("Objects/Arrow"));
		arrowObject.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 1f);
		arrowObject.GetComponent<Arrow>().Fire(transform, target.transform, m_attackPower * BuffRate(BuffValueKind_Enum.POWER), 0.1f, m_type, m_attackType);
		m_bodySprite.Play("front_attack");
	}

	//	유닛 레벨 표시 (레벨업)
	public void ShowUnitLevel(int level)
	{
		m_levelText.Text = "Lv." + level;

		GameObject effect = GUIResourceManager.Instance.CreateObject("LevelUpEffect");
		effect.transform.parent = transform;
		effect.transform.localPosition = new Vector3(0f, 0f, -1f);
		effect.GetComponent<LevelUpEffect>().PlayEffect();
		SoundManager.Instance.PlaySoundEffect(audio, AudioClipIDs_.UnitLevelUP);
	}

	/// <summary>
	/// Raises the stats UnitManager has just set from the level data by the unit upgrade of its
	/// attack type (as the preview shows the range) and by the options of its equipped items. With
	/// initSkill the skills are set up from their levels too, and take the cool time option.
	/// </summary>
	public void ApplyEquipItemAbility(bool initSkill)
	{
		UnitData unitData = DataManager.Instance.GetUnitData(m_type);
		UpgradeLevelData upgrade = DataManager.Instance.GetUpgradeData(m_attackType).GetLevelData(unitData.UpgradeLevel);
		float powerRate = upgrade.AttackPower;
		float speedRate = upgrade.AttackSpeed;
		float coolTimeRate = 0f;
		int coolTimeTarget = 0;
		if (upgrade.AttackRange > 0f)
		{
			m_rangeDistance = m_rangeDistance * (upgrade.AttackRange / 100f);
		}

		m_additionSoul = 0f;
		m_additionMana = 0f;
		if (m_equipSlot != null)
		{
			foreach (InventoryItem item in m_equipSlot.Values)
			{
				if (item.UpgradeRank <= 0)
				{
					continue;
				}
				ItemData itemData = DataManager.Instance.GetItemData(item.ItemNum);
				float[] values = itemData.GetLevelData(item.UpgradeRank).OptionValues;
				for (int i = 0; i < itemData.OptionTypes.Length; i++)
				{
					switch (itemData.OptionTypes[i])
					{
					case ItemOptionType_.AttackPower:			powerRate += values[i]; break;
					case ItemOptionType_.AttackSpeed:			speedRate += values[i]; break;
					case ItemOptionType_.EnchantTargetSkill:	coolTimeTarget = (int)values[i]; break;
					case ItemOptionType_.DownCoolTime:			coolTimeRate += values[i]; break;
					case ItemOptionType_.AdditionSoul:			m_additionSoul += values[i]; break;
					case ItemOptionType_.AdditionMana:			m_additionMana += values[i]; break;
					}
				}
			}
		}

		m_attackPower = m_attackPower * (1f + powerRate / 100f);
		m_coolTimeSeconds = m_coolTimeSeconds / (1f + speedRate / 100f);

		if (initSkill)
		{
			if (m_passiveSkill != null)
			{
				m_passiveSkill.InitSkill(passiveSkill2 ? unitData.Skill2Level : m_passiveSkillLevel);
			}
			InitActiveSkill(activeSkill1, m_activeSkill1Level, coolTimeTarget == EnchantTargetSkill_.Buff || coolTimeTarget == EnchantTargetSkill_.Passive_Buff || coolTimeTarget == EnchantTargetSkill_.Buff_Special ? coolTimeRate : 0f);
			InitActiveSkill(activeSkill2, m_activeSkill2Level, coolTimeTarget == EnchantTargetSkill_.Special || coolTimeTarget == EnchantTargetSkill_.Buff_Special || coolTimeTarget == EnchantTargetSkill_.Passive_Special ? coolTimeRate : 0f);
		}
	}

	void InitActiveSkill(ActiveSkill skill, int level, float coolTimeRate)
	{
		if (skill != null)
		{
			skill.InitSkill(gameObject, level);
			skill.CoolTime = skill.CoolTime * (1f - coolTimeRate / 100f);
		}
	}

	/// <summary>
	/// Sends the event to the unit's FSM. Entering "Skill 2" invokes the special skill and runs the
	/// skill effect (RunEffect1).
	/// </summary>
	public void SetFsmEvent(string eventName)
	{
		string prevState = m_fsm.ActiveStateName;
		m_fsm.Fsm.Event(eventName);
		if (!prevState.Equals(m_fsm.ActiveStateName) && m_fsm.ActiveStateName.Equals("Skill 2"))
		{
			activeSkill2.InvokeSkill();
			skillEffect.SendMessage("RunEffect1");
		}
	}

	//	스킬 시전 음성 (영웅마다 세 가지 중 하나)
	public string GetSkillVoiceClipID()
	{
		string[] clipIDs = null;
		switch (m_type)
		{
		case Constant.DEFENDER:
			clipIDs = new string[] { VoiceClipIDs_.Defender_Skill_1, VoiceClipIDs_.Defender_Skill_2, VoiceClipIDs_.Defender_Skill_3 };
			break;
		case Constant.WITCH:
			clipIDs = new string[] { VoiceClipIDs_.Witch_Skill_1, VoiceClipIDs_.Witch_Skill_2, VoiceClipIDs_.Witch_Skill_3 };
			break;
		case Constant.SUMMONER:
			clipIDs = new string[] { VoiceClipIDs_.Summoner_Skill_1, VoiceClipIDs_.Summoner_Skill_2, VoiceClipIDs_.Summoner_Skill_3 };
			break;
		case Constant.ASSASSIN:
			clipIDs = new string[] { VoiceClipIDs_.Assassin_Skill_1, VoiceClipIDs_.Assassin_Skill_2, VoiceClipIDs_.Assassin_Skill_3 };
			break;
		default:
			return null;
		}
		return clipIDs[Random.Range(0, clipIDs.Length)];
	}
}
