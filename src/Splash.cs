using UnityEngine;

public class Splash : PassiveSkill {
	float damageRate;
	float splashRange;

	public override void InitSkill(int level) {
		base.InitSkill(level);
		SkillLevelData levelData = DataManager.Instance.GetSkillData(7).GetLevelData(level);
		damageRate = levelData.Value1;
		splashRange = levelData.Value2;
		skillName = DataManager.Instance.GetSkillData(7).Name;
	}

	/// <summary>
	/// Every hit leaves a splash area of splashRange around the target that deals damageRate % of
	/// the hit to the other mobs in it (not at level 0).
	/// <param name="etcVal">0: Damage</param>
	/// </summary>
	public override void InvokeSkill(GameObject targetObject, params float[] etcVal) {
		if (skillLevel > 0 && targetObject != null && targetObject.tag.Equals("mob")) {
			GameObject areaObject = BoltUtil.CreateGameObject("SplashSkillArea", "Objects/SplashSkillArea", targetObject.transform.position);
			areaObject.GetComponent<SphereCollider>().radius = splashRange;
			SplashSkillArea skillArea = areaObject.GetComponent<SplashSkillArea>();
			skillArea.exceptionObject = targetObject;
			skillArea.AttackPower = etcVal[0] * (damageRate / 100f);
			skillArea.UnitType = GetComponent<Unit>().Type;
		}
	}

}
