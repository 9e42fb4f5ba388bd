/*
 * Base for skills a unit triggers itself, holding the skill number, level, mana cost, cooldown
 * length, time since last use and last invoke time as read-write properties. InitSkill only
 * records the owning unit, so subclasses set the other values and override InvokeSkill.
 * EnableInvokeSkill gates casting on the stage's shared mana pool and the cooldown.
 */
using UnityEngine;

public class ActiveSkill : MonoBehaviour {
	protected GameObject ownerUnitObject;

	protected int skillNum;
	public int SkillNum { 
		get { return skillNum; } set { skillNum = value; } 
	}

	protected int skillLevel;
	public int SkillLevel { 
		get { return skillLevel; } set { skillLevel = value; } 
	}

	protected float mana;
	public float Mana {
		get { return mana; } set { mana = value; }
	}

	protected float coolTime;
	public float CoolTime {
		get { return coolTime; } set { coolTime = value; }
	}

	protected float coolTimeLeft;
	public float CoolTimeLeft {
		get { return coolTimeLeft; } set { coolTimeLeft = value; }
	}

	protected float invokeTime;
	public float InvokeTime {
		get { return invokeTime; } set { invokeTime = value; }
	}

	protected bool bInvokeActive;
	// Use this for initialization
	protected virtual void Awake () {

	
	}
	protected virtual void Start () {

		
	}
	
	// Update is called once per frame
	protected virtual void Update () {
	
	}
	
	public virtual void InitSkill(GameObject unitObject, int level) {
		ownerUnitObject = unitObject;
	}

	public virtual void InvokeSkill(GameObject targetObject, params float[] etcVal) {
		
	}
	
	public virtual void InvokeSkill() {
		
	}

	/// <summary>
	/// Ready only when stage mana covers the cost and coolTimeLeft has climbed to coolTime; with
	/// coolTime 5 and coolTimeLeft 4.9 it returns false.
	/// </summary>
	public virtual bool EnableInvokeSkill() {
		if (StageManager.Instance.CurrentMana >= mana &&
			coolTimeLeft >= coolTime) {
			return true;
		} else {
			return false;
		}
	}

}
