/*
 * Stuns a live mob when invoked and CheckSuccess passes with the stored rate; InitSkill must run
 * first, reading that rate, the stun time and the move speed rate from skill data 5's level row.
 */
using UnityEngine;

public class Stun : PassiveSkill {
	float invokeRate;
	float sustainmentTime;
	float moveSpeedRate;

	public override void InitSkill(int level) {
		base.InitSkill(level);
		SkillLevelData levelData = DataManager.Instance.GetSkillData(5).GetLevelData(level);
		invokeRate = levelData.Value1;
		sustainmentTime = levelData.Value2;
		moveSpeedRate = levelData.Value3;
		skillName = DataManager.Instance.GetSkillData(5).Name;
	}

	public override void InvokeSkill(GameObject targetObject, params float[] etcVal) {
		// A target that IsLiveMob rejects is skipped before CheckSuccess is ever called.
		if (IsLiveMob(targetObject) && CheckSuccess(invokeRate)) {
			targetObject.GetComponent<Monster>().StunAction(sustainmentTime, moveSpeedRate);
		}
	}

}
