using UnityEngine;

/// <summary>
/// Base of a unit's passive skill (a component of the unit): the unit sets it up from its level,
/// and Monster hands it every hit of the unit's arrows.
/// </summary>
public class PassiveSkill : MonoBehaviour
{
	protected int skillLevel;
	protected string skillName;

	public int SkillLevel
	{
		get { return skillLevel; }
	}

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}

	public virtual void InitSkill(int level)
	{
		skillLevel = level;
	}

	/// <summary>
	/// A hit on targetObject; etcVal carries what the skill needs (Critical: the damage).
	/// </summary>
	public virtual void InvokeSkill(GameObject targetObject, params float[] etcVal)
	{
	}

	//	살아 있는 몬스터 (죽이는 타격에는 상태 이상을 걸지 않는다)
	protected bool IsLiveMob(GameObject targetObject)
	{
		return targetObject != null && targetObject.tag.Equals("mob") && targetObject.GetComponent<Monster>().CurrentHp > 0f;
	}

	//	rate % 확률로 성공
	protected bool CheckSuccess(float rate)
	{
		return Random.Range(0f, 100f) < rate;
	}
}
