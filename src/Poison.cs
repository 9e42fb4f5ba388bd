/*
 * Poisons on hit: InitSkill reads skill 8's row for the level, Value1 as the power and Value2 as
 * the duration. InvokeSkill passes both to the living target's PoisonAction.
 */
using UnityEngine;

public class Poison : PassiveSkill {
	float attackPower;
	float sustainmentTime;

	public override void InitSkill(int level) {
		base.InitSkill(level);
		SkillLevelData levelData = DataManager.Instance.GetSkillData(8).GetLevelData(level);
		attackPower = levelData.Value1;
		sustainmentTime = levelData.Value2;
		skillName = DataManager.Instance.GetSkillData(8).Name;
	}

	//	매 타격마다 중독 (확률 없음, 레벨 0 은 없음)
	public override void InvokeSkill(GameObject targetObject, params float[] etcVal) {
		if (skillLevel > 0 && IsLiveMob(targetObject)) {
			targetObject.GetComponent<Monster>().PoisonAction(sustainmentTime, attackPower);
		}
	}

}
