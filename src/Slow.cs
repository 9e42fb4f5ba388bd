/*
 * Slows on hit: InitSkill reads skill 6's row for the level (Value1 chance, Value2 duration,
 * Value3 speed rate).
 */
using UnityEngine;

public class Slow : PassiveSkill {
	float invokeRate;
	float sustainmentTime;
	float moveSpeedRate;

	public override void InitSkill(int level) {
		base.InitSkill(level);
		SkillLevelData levelData = DataManager.Instance.GetSkillData(6).GetLevelData(level);
		invokeRate = levelData.Value1;
		sustainmentTime = levelData.Value2;
		moveSpeedRate = levelData.Value3;
		skillName = DataManager.Instance.GetSkillData(6).Name;
	}

	public override void InvokeSkill(GameObject targetObject, params float[] etcVal) {
		// Value1 is a percent: at 25, each hit on a living mob slows it about one time in four.
		if (IsLiveMob(targetObject) && CheckSuccess(invokeRate)) {
			targetObject.GetComponent<Monster>().SlowAction(sustainmentTime, moveSpeedRate);
		}
	}

}
