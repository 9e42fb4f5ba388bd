/*
 * Passive skill that, when a roll at the level's Value1 rate succeeds, calls CriticalAction on a
 * monster target with the damage in etcVal[0]. InitSkill loads that rate and the name for skill 9
 * and must run first.
 */
using UnityEngine;

public class Critical : PassiveSkill {
	float invokeRate;

	// Use this for initialization
	protected override void Start () {
		base.Start();

	}

	// Update is called once per frame
	protected override void Update () {
		base.Update ();

	}


	public override void InitSkill(int level) {
		base.InitSkill(level);
		SkillLevelData levelData = DataManager.Instance.GetSkillData(9).GetLevelData(level);
		invokeRate = levelData.Value1;
		skillName = DataManager.Instance.GetSkillData(9).Name;
	}

	/// <summary>
	/// <param name="etcVal">0: Damage</param>
	/// </summary>
	public override void InvokeSkill(GameObject targetObject, params float[] etcVal) {
		bool result = CheckSuccess(invokeRate);
		if (targetObject != null && targetObject.tag.Equals("mob") && result) {
			targetObject.GetComponent<Monster>().CriticalAction(etcVal[0]);
		}
	}

}
