/*
 * Active skill that damages every object tagged "mob" by a share of the owner's attack power.
 * InitSkill reads skill 16's level data and must run before InvokeSkill, since it sets the owner
 * and the damage. Casting also needs the stage to be in the "Run Wave" state.
 */
using UnityEngine;

public class Blizzard : ActiveSkill {

	float attackPower;
	float attackRange;

	// Use this for initialization
	protected override void Awake () {
		base.Awake();

	}
	protected override void Start () {
		base.Start();
		
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update ();
	}
	
	public override void InitSkill(GameObject unitObject, int level) {
		base.InitSkill(unitObject, level);

		SkillLevelData levelData = DataManager.Instance.GetSkillData(16).GetLevelData(level);
		
		skillNum = 16;
		skillLevel = level;
		coolTime = levelData.Value2;
		mana = levelData.Value3;
		// Value1 is a percentage: attack power 200 with Value1 50 gives 100 damage.
		attackPower = ownerUnitObject.GetComponent<Unit>().AttackPower * (levelData.Value1 / 100f);
		attackRange = levelData.Value4;
	}

	public override bool EnableInvokeSkill() {
		if (!base.EnableInvokeSkill()) return false;

		if (!StageManager.Instance.ActiveFsmStateName.Equals("Run Wave")) return false;

		return true;
	}

	public override void InvokeSkill() {
		if (EnableInvokeSkill()) {
			// The cost is truncated to int before deduction, so 12.7 removes 12.
			StageManager.Instance.CurrentMana -= (int)Mana;
			invokeTime = Time.time;
			coolTimeLeft = 0f;
			
			GameObject[] gos = GameObject.FindGameObjectsWithTag("mob");
			Unit unit = ownerUnitObject.GetComponent<Unit>();
			Monster monster = null;
			foreach (GameObject go in gos) {
				monster = go.GetComponent<Monster>();
				monster.CurrentHp -= attackPower;
				// The owner's passive skill only runs on monsters that survive the hit.
				if (monster.CurrentHp > 0) {
					unit.PassiveSkill.InvokeSkill(go, attackPower);
				}
				//Damage
				go.GetComponent<Monster>().ApplyAttackDamage(Constant.EFFECT_UNIT_COMMON_ATTACK7);
			}
		}
	}

}
