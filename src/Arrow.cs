using UnityEngine;

public class Arrow : MonoBehaviour {
	//	-------------------------
	//	Field (클래스 내부에서 사용하는 변수)
	//	-------------------------	
	
	Transform m_owner = null;
	Transform m_target = null;
	
	Vector3 m_direction;
	float m_power;
	bool m_isFire;
	PackedSprite m_sprite;
	float m_moveTime;
	
	//	유닛 타입
	int m_unitType;
	//	공격 타입
	int m_attackType;
	
	//	-------------------------     
	//	Property (외부 인터페이스)
	//	-------------------------	
	public float Power
	{
		get { return m_power; }
	}
	
	public int UnitType
	{
		get { return m_unitType; }
	}
	
	public int AttackType
	{
		get { return m_attackType; }
	}

	public Transform Target
	{
		get { return m_target; }
	}

	public Transform Owner
	{
		get { return m_owner; }
		set { m_owner = value; }
	}

	private void Start () 
	{
		m_sprite = GetComponent<PackedSprite>();
	}
	
	private void Update () 
	{
		if(m_isFire)
		{
			if(m_target != null)
			{
				//	유닛을 타겟으로 활성화 했을 경우
				if(m_target.tag.Equals("mob"))
				{
					// A live monster target is followed every frame. Once its HP reaches 0, the
					// arrow is removed instead.
					if(m_target.gameObject.GetComponent<Monster>().CurrentHp > 0.0f)
					{	
						//	화살이 날라가는 방향으로 회전
						transform.LookAt(transform.position + m_direction, Vector3.left);
					
						//	마우스를 향해서 발사
						iTween.MoveUpdate(gameObject, iTween.Hash("position", m_target.position, "time", m_moveTime));
					}
					
					else
					{
						//	마우스가 죽일 경우
						Destroy (gameObject);
					}
				}
				else
				{
					//	화살이 날라가는 방향으로 회전
					transform.LookAt(transform.position + m_direction, Vector3.left);
					
					//	마우스를 향해서 발사
					iTween.MoveUpdate(gameObject, iTween.Hash("position", m_target.position, "time", m_moveTime));
				}
			}
			else
			{
				//	타겟이 없을 경우 객체 삭제
				Destroy(gameObject);
			}
		}
	}
	
	public void Fire(Transform ownerTransform, Transform targetTransform, float power, float time, int unitType, int attackType)
	{
		//	타겟이 없는 경우
		if(targetTransform == null)
		{
			Destroy (gameObject);
			return;
		}
		
		//	타겟이 마우스일 경우 -1장 타겟이 없어진 경우
		if(targetTransform.tag.Equals("mob") && targetTransform.GetComponent<Monster>().CurrentHp <= 0.0f)
		{
			Destroy (gameObject);
			return;
		}
		
		m_isFire = true;

		m_power = power;
		m_moveTime = time;
		m_unitType = unitType;
		m_attackType = attackType;

		m_target = targetTransform;
		
		//	화살의 방향
		m_direction = (targetTransform.position - transform.position).normalized;
		m_owner = ownerTransform;
		
	}
	
	private void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag.Equals("mob") || col.gameObject.name.Equals("SkillAttackTargetPoint") || col.gameObject.tag.Equals("item"))
		{
			// Only hitting its own target ends the arrow. Other monsters, items and skill points
			// it passes through are ignored.
			if(Target != null && col.gameObject == Target.gameObject)
			{
				Destroy (gameObject);
			}
		}
	}

	//	화살 타겟 방향 회전
	Quaternion RotateTo(Transform from, Transform to) {
		Vector3 dir = to.position - from.position;
		dir = from.InverseTransformDirection(dir);
		dir.Normalize();
		Vector2 dir2D = new Vector2(dir.x, dir.y);
		// Signed angle from up in the shooter's local space. For example, a target straight to the
		// right gives 90, flipped to -90 about z.
		float angle = Vector2.Angle(Vector2.up, dir2D);
		if(dir2D.x > 0.0f) angle *= -1;
	
		return Quaternion.AngleAxis(angle, Vector3.forward);
	}
}
