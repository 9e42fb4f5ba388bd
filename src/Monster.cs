using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Enemy that follows the manager's waypoints, halts while any registered hurdle still exists,
/// takes resisted damage, can be poisoned, stunned and slowed, and pays soul, mana and score only
/// when killed.
/// </summary>
public class Monster : BaseObject {

	private int m_state;				// 몬스터 상태변화 0 = walk, 1 = death
	private bool m_bPoison;				// 몬스터의 독 상태여부
	private bool m_bStun;				// 몬스터의 기절 상태여부
	private bool m_bSlow;				// 몬스터의 둔화 상태여부

	// 몬스터 상태에 따른 변수
	
	private List<GameObject> m_hurdleObjects = new List<GameObject>();	// 몬스터를 멈추게하는 방해요소
	private Transform[] m_waypoints;									// 몬스터의 경로
	private Transform m_activeWayPont;									// 몬스터의 현재 이동할 경로	
	private int m_currentWayPoint;										// 몬스터의 현재 경로 카운트
	private Transform m_myPos;
	private List<GameObject> m_effectObjectList = new List<GameObject>();	// 몬스터에게 걸린 이팩트 객체를 관리하는 리스트
	private List<tk2dAnimatedSprite> m_effectSpriteList = new List<tk2dAnimatedSprite>();
	
	// 몬스터 TSV 변수
	public int Type		// 몬스터속성
	{	
		get { return m_type; }
		set { m_type = value; }
	}
	public int Level	// 몬스터 레벨
	{
		get { return m_level; }
		set { m_level = value; }
	}
	public int ResistShortPhysical	// 단거리 물리 저항 %
	{
		get { return m_resistShortPhysical; }
		set { m_resistShortPhysical = value; }
	}
	public int ResistLongPhysical	// 장거리 물리 저항 %
	{
		get { return m_resistLongPhysical; }
		set { m_resistLongPhysical = value; }
	}
	public int ResistMagic			// 마법 저항 %
	{
		get { return m_resistMagic; }
		set { m_resistMagic = value; }
	}
	public float MaxHp				// 최대 Hp
	{
		get { return m_maxHp; }
		set { m_maxHp = value; }
	}
	public float CurrentHp			// 현재 hp
	{
		get { return m_currentHp; }
		set { 
			m_currentHp = value; 
			
			// 라이프바에 스크롤값을 조정한다.
			if(m_lifeBar != null)
			{
				m_lifeBar.Value = m_currentHp / m_maxHp;
			}
		}
	}
	/// <summary>
	/// Each buff percentage from group 3 is applied to the base soul, the results are summed, and
	/// the sum is truncated once. Example: base 50 with buffs 10 and 15 gives 5 + 7.5 = 12.5, so
	/// 62.
	/// </summary>
	public int DropSoul
    {
        get
        {
            float bonus = 0;
            foreach (float value in StageManager.Instance.GetBuffValues(3))
            { bonus += m_dropSoul * value / 100; }

            return m_dropSoul + (int)bonus;
        }
        set { m_dropSoul = value; }	// 해당 몬스터를 잡았을때 획득하는 소울
	}
	/// <summary>
	/// Same rule as DropSoul, using buff group 2. Example: base 20 with one buff of 30 gives 6, so
	/// 26.
	/// </summary>
	public int DropMana
    {
        get
        {
            float bonus = 0;
            foreach (float value in StageManager.Instance.GetBuffValues(2))
            { bonus += m_dropMana * value / 100;  }

            return m_dropMana + (int)bonus ;
        }
        set { m_dropMana = value; }		// 해당 몬스터를 잡았을때 획득하는 마나
	}
	/// <summary>
	/// Base speed minus the slow fraction. Example: base 100 with rate 30 gives 70; rate 0 gives
	/// the full base speed.
	/// </summary>
	public float MoveSpeed			// 이동 속도
	{
		get { return m_moveSpeed - (m_moveSpeed * MoveSpeedRate); }
		set { m_moveSpeed = value; }
	}
	/// <summary>
	/// Stored as a percent and read as a fraction, so pass 30 for a 30% slow.
	/// </summary>
	public float MoveSpeedRate		// 이동 속도 감소값, 기본 속도를 건드리지 않고 이동속도를 건드린다.
	{
		get { return m_moveSpeedRate / 100; }
		set { m_moveSpeedRate = value; }
	}

	// 몬스터 TSV 값
	private int m_type;
	private int m_level;			
	private int m_resistShortPhysical;
	private int m_resistLongPhysical;
	private int m_resistMagic;		
	private float m_moveSpeed;		
	private float m_maxHp;			
	private float m_currentHp;		
	private int m_dropSoul;			
	private int m_dropMana;
	private float m_moveSpeedRate;
	/// <summary>
	/// Counts hits, poison ticks and slows; the first one reveals the life bar.
	/// </summary>
	private int m_attackCount = 0;
	// 몬스터 TSV 값 끝
	

	private tk2dAnimatedSprite m_monsterSprite;		// 몬스터 스프라이트
	private Color m_monsterColor;
	private GameObject m_abnormalStateEffectObject;
	private tk2dAnimatedSprite m_poisonSprite;
	private tk2dSprite m_slowSprite;
	private tk2dAnimatedSprite m_stunSprite;
	private UIProgressBar m_lifeBar;

	private StageManager m_stageManager;
	private MonsterManager m_monsterManager;
	private GameUIManager m_gameUIManager;
	private SoundManager m_soundManager;
    
    
	/// <summary>
	/// Per-arrow reward bonus. Any hit that does not kill clears it, so only the killing hit's
	/// bonus is paid.
	/// </summary>
	private int m_additionSoul;
	private int m_additionMana;

	/// <summary>
	/// Counts live hit-effect sprites playing the clip named key. A count of 0 lets a new one
	/// spawn, so each clip shows at most once at a time.
	/// </summary>
	private int SearchEffectObjectCount(string key)
	{
		int resultCount = 0;
		foreach(tk2dAnimatedSprite sprite in m_effectSpriteList)
		{
			if(sprite != null)
			{
				if(sprite.CurrentClip.name == key)
				{
					resultCount++;
				}
			}
		}
		return resultCount;
	}

	void Start ()
	{
		m_soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		m_stageManager = StageManager.Instance;
		m_monsterManager = MonsterManager.Instance;
		m_gameUIManager = GameUIManager.Instance;
		m_monsterSprite = this.transform.FindChild("body").GetComponent<tk2dAnimatedSprite>();

		m_currentWayPoint = 0;
		m_state = 0;

		m_myPos = this.transform;
		m_waypoints = m_monsterManager.WayPoints; 			// 몬스터의 경로를 셋팅한다.
		

		// 몬스터 라이프바 생성
		GameObject bar = SmartPool.Spawn("Objects/Life Bar");
		// Places the bar above the pivot, at the body sprite's height divided by 1.2.
		bar.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + (m_monsterSprite.GetBounds().size.y / 1.2f), this.transform.position.z);
		bar.transform.parent = this.transform;
		m_lifeBar = bar.GetComponent<UIProgressBar>();
		m_lifeBar.Value = CurrentHp / MaxHp;
		// Stays hidden until ApplyAttackDamage runs for the first time.
		m_lifeBar.Hide(true);
	
		this.walk();	// 몬스터를 이동시킨다.	
		// 몬스터의 경로와 방해물을 매 프레임 검사하는 루프를 실행한다.
		StartCoroutine("LoopMovement");												
	}

	void Update () 
	{	
		
	}

	void OnDrawGizmos ()
	{
		if (m_waypoints != null && m_waypoints.Length > 0)
			iTween.DrawLineGizmos(m_waypoints);
	}
	
	// 몬스터의 이동경로에 방해물 객체가 있는지 검사한다.
	private IEnumerator LoopMovement()
	{
		// Runs every frame for the monster's whole life. Reaching the end of the path only counts
		// while walking, but the hurdle pause and resume always run.
		while(true)
		{
			if(m_state == 0)		// 0 인 경우 Walk상태다.
			{
				// 몬스터의 경로를 하나씩 증가시킨다.
				if(m_currentWayPoint < m_waypoints.Length)
				{
					m_activeWayPont = m_waypoints[m_currentWayPoint];
				}
				else	// 몬스터가 출구에 도달함.
				{
					// Passing the last waypoint is death type 0: no reward, and the object is
					// destroyed without waiting for the death animation.
					MonsterDeath(0);
					DestroyObject();
				}
			}


			// 방해물이 있는지 검사하고 있으면 멈추게 하고, 없으면 트윈을 재개한다.
			if(IsHurdleObject())
			{
				iTween.Pause(this.gameObject);
			}
			else
			{
				iTween.Resume(this.gameObject);
			}

			yield return null;			
		}
	}	
	

	// 몬스터가 인식할 방해 요소를 등록한다.
	public void SetHurdleObject(GameObject obj)
	{
		// Duplicates are allowed and entries are never removed; destroyed hurdles just stop
		// counting.
		m_hurdleObjects.Add(obj);
	}

	// 방해물 객체가 있는지 검사  Unit.cs 참조
	public bool IsHurdleObject()
	{
		// True while any registered hurdle is still alive. Destroyed Unity objects compare equal
		// to null, so walking resumes once every hurdle is gone.
		bool result = false;

		foreach(GameObject obj in m_hurdleObjects)	// 방해 객체가 있는지 검사한다.
		{
			if(obj != null)		// 방해 객체가 있는 유무를 결정한다.
			{
				result = true;
			}
		}

		return result;
	}

	/// <summary>
	/// 몬스터의 이동을 처리한다.
	/// </summary>
	public void walk() {
		// Does nothing while the wave is paused or once the monster is dying. m_currentWayPoint
		// must be inside m_waypoints.
		if(StageManager.Instance.ActiveFsmStateName.Equals("Pause Wave") || m_state == 1)
		{
			return;
		}
		// iTween.MoveTo 는 지정된 Transform[] 를 순서대로 이동한다.
		if(m_waypoints[m_currentWayPoint] != null)		// 몬스터에게 갈곳을 알려준다.
		{
			// Tweens to one waypoint at a time, and the speed is fixed when the tween is created.
			// A MoveSpeedRate change needs a new walk() to take effect. iTween calls the onstart
			// and oncomplete callbacks by name, so renaming them breaks the walk chain.
			iTween.MoveTo(this.gameObject, iTween.Hash ("position", m_waypoints[m_currentWayPoint], "speed", this.MoveSpeed, "easetype", iTween.EaseType.linear, "onstart", "walkOnStart", "oncomplete", "walkcomplete"));
		}
	}
	
	// 몬스터의 이동을 정지 한다.
	public void WalkStop() {
		iTween.Stop(this.gameObject);
	}

	// 몬스터의 이동을 정지하고, 몬스터 스프라이트의 애니메이션을 정지한다.
	public void StopAllAction()
	{		
		WalkStop();
		m_monsterSprite.Stop();		
	}

	// 몬스터의 모든 행동을 재개한다.
	public void StartAllAction()
	{
		m_monsterSprite.Play("walk");
		walk();
	}

	/// <summary>
	/// 몬스터의 이동이 시작될때 호출해줄 리스너
	/// </summary>
	private void walkOnStart() {
		// Faces the body and life bar by comparing x with the waypoint after the current target.
		// This bound keeps that index in range.
		if(m_currentWayPoint < m_waypoints.Length - 1)		// walkcomplete 에서 m_currentWayPoint 를 ++ 해주기 때문에 -1을 해줌
		{
			if(m_myPos.position.x < m_waypoints[m_currentWayPoint + 1].position.x)
			{
				// Flips x when the next waypoint is to the right; equal x keeps the current
				// facing.
				m_myPos.localScale = new Vector3(-1, 1, 1);
				if(m_lifeBar != null)
				{
					m_lifeBar.transform.localScale = new Vector3(-1, 1, 1);
				}
			}			
			else if(m_myPos.position.x > m_waypoints[m_currentWayPoint + 1].position.x)
			{
				m_myPos.localScale = new Vector3(1, 1, 1);
				if(m_lifeBar != null)
				{
					m_lifeBar.transform.localScale = new Vector3(1, 1, 1);
				}
			}
		}
		
	}

	/// <summary>
	/// 몬스터의 이동이 항상 호출될 리스너
	/// </summary>
	private void walkOnUpdate() {
		
	}

	/// <summary>
	/// 몬스터의 이동이 종료되었을때 호출해줄 리스너
	/// </summary>
	private void walkcomplete() {
		// After the last waypoint the chain stops, and LoopMovement then sees the index equal to
		// the length.
		m_currentWayPoint++;
		if(m_currentWayPoint < m_waypoints.Length)
		{
			this.walk();	// 다음번 웨이포인트로 이동시켰을 때 자동 walk 을 실행시킴
		}
	}
	
		
	/// <summary>
	/// Balist에 의해 타격 되었을 경우 아래 트리거를 실행한다.
	/// </summary>
	/// <param name="col">충돌한 객체에 대한 컨테이너</param>
	private void OnTriggerEnter(Collider col) {
		// Only the gate, arrow and skillArea tags do anything, and nothing happens while the wave
		// is paused.
		if(m_stageManager.ActiveFsmStateName.Equals("Pause Wave"))
		{
			return;
		}
		
		float attackPower = 0;
		int unitType = 0;
		int atkType = 0;
		
		if(!col.tag.Equals("gate") && !col.tag.Equals("arrow") && !col.tag.Equals("skillArea") )
		{
			return;
		}
		
		if(col.tag.Equals("gate"))
		{
			MonsterDeath(0);
			DestroyObject();
			return;			
		}
		if(col.tag.Equals("arrow"))
		{
			Arrow arrowComponent = col.gameObject.GetComponent<Arrow>();

			// An arrow aimed at another monster passes through without effect.
			if(arrowComponent.Target == null || arrowComponent.Target.gameObject != this.gameObject)
			{
				return;
			}

			Arrow arrow = col.gameObject.GetComponent<Arrow>();
			if(arrow.Owner == null)
			{
				return;
			}
			
			Unit owner = arrow.Owner.gameObject.GetComponent<Unit>();

			unitType = arrow.UnitType;
			atkType = arrow.AttackType;
			attackPower = arrow.Power;
			
			// 보상 추가율 계산
			if(owner.AdditionMana > 0)
			{
				// The bonus uses the unbuffed base drop. Example: drop 20 with AdditionMana 25
				// adds 5.
				m_additionMana += (int)(m_dropMana * (owner.AdditionMana/ 100f));
			}
			if(owner.AdditionSoul > 0)
			{				
				m_additionSoul += (int)(m_dropSoul * (owner.AdditionSoul/ 100f));
			}
			
			// A resist value is a percent of damage taken. Example: 50 power against ResistMagic
			// 120 deals 60; resist 0 deals none. Other attack types are not scaled.
			switch(atkType)
			{
			case UnitAttackType_.Sword:		// 단거리 물리 공격
				attackPower = attackPower * (ResistShortPhysical / 100f);
				break;
			case UnitAttackType_.Bow:		// 장거리 물리 공격
				attackPower = attackPower * (ResistLongPhysical / 100f);
				break;
			case UnitAttackType_.Magic:		// 마법 공격
				attackPower = attackPower * (ResistMagic / 100f);
				break;
			}

			// HP is only reduced here. Death and rewards are decided in ApplyAttackDamage, which
			// must run after every HP change.
			this.CurrentHp = this.CurrentHp - attackPower;		// 몬스터가 공격받았으면 몬스터 Hp 차감

			if(owner.PassiveSkill != null)
			{
				// The passive receives the damage after resistance.
				owner.PassiveSkill.GetComponent<PassiveSkill>().InvokeSkill(this.gameObject, new float[]{attackPower, unitType});
			}
		}
		// Skill-area damage ignores resistances, and the area's exceptionObject takes none.
		if(col.tag.Equals("skillArea"))
		{
			SplashSkillArea skillArea = col.gameObject.GetComponent<SplashSkillArea>();
			attackPower = skillArea.AttackPower;
			unitType = skillArea.UnitType;

			if(skillArea.exceptionObject == this.gameObject)
			{
				return;
			}
			this.CurrentHp = this.CurrentHp - attackPower;
		}

		// 어택 이펙트를 보여준다.
		ApplyAttackDamage(GetAttackEffectType(unitType));				
		PlayEffectSound(unitType);
	}
	
	private void PlayEffectSound(int unitType)
	{
		SoundManager.Instance.PlaySoundEffect(this.audio, this.GetAttackSoundID(unitType));
	}
	

	/// <summary>
	/// Removes the effect from both lists before returning it to the pool, so
	/// SearchEffectObjectCount no longer counts it.
	/// </summary>
	private void AttackedEffectCompleteDelegate(tk2dAnimatedSprite sprite, int clipId) 
	{
		m_effectObjectList.Remove(sprite.gameObject);
		m_effectSpriteList.Remove(sprite);
		SmartPool.Kill(sprite.gameObject);
	}
	
	private void MonsterAniCompleteDelegate(tk2dAnimatedSprite sprite, int clipId) 
	{
		DestroyObject();
	}
	
	/// <summary>
	/// Pooled hit effects are children of this object, so they must be returned to the pool before
	/// Destroy, or they would be destroyed with it. The life bar is returned in MonsterDeath.
	/// </summary>
	private void DestroyObject()
	{
		// 몬스터에게 걸린 이펙트를 삭제한다.
		foreach(GameObject obj in m_effectObjectList)
		{
			SmartPool.Kill(obj);
		}
		
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// deathType 1 means killed and pays rewards; 0 means escaped.
	/// </summary>
	private void MonsterDeath(int deathType)
	{
		m_state = 1;		// 상태를 죽음상태로 변경
		iTween.Stop(this.gameObject);											// 몬스터 이동 정지

		// The delegate is set before Play so the end of the death clip destroys the monster.
		m_monsterSprite.animationCompleteDelegate = MonsterAniCompleteDelegate;		// 몬스터 사망 에니메이션이 끝난후 호출할 리스너 등록
		m_monsterSprite.Play("death");											// 몬스터 사망 에니메이션 실행
		
		// 라이프바가 있으면 삭제한다.
		if(m_lifeBar != null)
		{
			SmartPool.Kill(m_lifeBar.gameObject);
		}

		// The removal runs before the deathType test, so escaped monsters are unregistered too.
		// Rewards are paid only when removal reports true.
		if(m_monsterManager.RemoveMonsterInstanceID(this.gameObject.GetInstanceID()) && deathType == 1)
		{			
			m_stageManager.TotalTakeSoul = m_stageManager.TotalTakeSoul + this.DropSoul + m_additionSoul;
			m_stageManager.TotalTakeMana = m_stageManager.TotalTakeMana + this.DropMana + m_additionMana;
			m_stageManager.CurrentSoul = m_stageManager.CurrentSoul  +   this.DropSoul + m_additionSoul;
			m_stageManager.CurrentMana = m_stageManager.CurrentMana  + this.DropMana + m_additionMana;
			// 몬스터 죽였을때 스코어 갱신
			int addScore = (10 + Level) * 10;
			m_stageManager.Score = m_stageManager.Score + addScore;			
			m_stageManager.OnMonsterKilled(Type);
		}		
		// 몬스터가 다 죽었으면 웨이브가 끝났는지 검사한다.
		if(m_monsterManager.GetMonsterInstanceCount() == 0)
		{
			// The wave check runs after escapes as well as kills.
			m_monsterManager.CheckWaveFinished();			
		}
	}

	/// <summary>// 발리스타화살에 타격되었을때 공격받았다고 적용해주는 곳.</summary>
	/// <param name="attackEffectType">1 = warrior, 2 = archer, 3 = magic, 5 = critical, 6 = ice_magic </param>
	public override void ApplyAttackDamage (int attackEffectType) 
	{	
		// Poison ticks and slows also arrive here with type 0, so they count as hits too.
		m_attackCount++;
		if(m_attackCount > 0 && m_lifeBar.IsHidden())
		{
			m_lifeBar.Hide(false);
		}

		string animationName = null;
		
		switch(attackEffectType)				// 1 = warrior, 2 = archer, 3 = magic, 5 = critical
		{
		case UnitAttackEffectType_.Sword:
			{
				animationName = "warrior";
				break;
			}
		case UnitAttackEffectType_.Bow:
			{
				animationName = "archer";
				break;
			}
		case UnitAttackEffectType_.Magic1:
			{
				animationName = "magic";
				break;
			}
		case UnitAttackEffectType_.Critical:
			{
				animationName = "critical";
				break;
			}
		case UnitAttackEffectType_.IceMagic:
			{
				animationName = "ice_magic";
				break;
			}
		case UnitAttackEffectType_.Witch:
			{
				animationName = "witch";
				break;
			}
		case UnitAttackEffectType_.Defender:
			{
				animationName = "defender";
				break;
			}
		case UnitAttackEffectType_.Assassin:
			{
				animationName = "assassin";
				break;
			}
		case UnitAttackEffectType_.Summoner:
			{
				animationName = "summoner";
				break;
			}
		}		

		// Type 0 spawns no effect but still reaches the death check below.
		if(attackEffectType > 0)
		{
			if(SearchEffectObjectCount(animationName) == 0)
			{
				// 공격받음 이펙트를 객체풀에서 얻어온다.
				GameObject obj = SmartPool.Spawn("Objects/attacked_effect");
				obj.name = "attacked_effect";
				obj.transform.parent = this.transform;
				obj.transform.localPosition = new Vector3(0f, 40, -1f);
				tk2dAnimatedSprite effectSprite = null;
				effectSprite = obj.transform.GetComponent<tk2dAnimatedSprite>();
				effectSprite.animationCompleteDelegate = AttackedEffectCompleteDelegate;
				m_effectObjectList.Add(obj);								// 이팩트 관리 리스트에 오브젝트 추가
				m_effectSpriteList.Add(effectSprite);
				effectSprite.Stop();
				effectSprite.Play(animationName);						// 타워 공격 속성에 따른 에니메이션 실행                              
			}
		}


		if(this.CurrentHp <= 0 && m_state == 0)		// Hp가 0 아래일때 몬스터가 죽음 (죽는 중에는 다시 죽지 않는다)
		{
			MonsterDeath(1);						
		}
		else	// HP 가 분다지 않았을때 기존 보상 초기화 이건 보상 추가를 확인 해보기 위해 넣음
		{
			// Bonuses from non-lethal hits are dropped here.
			m_additionSoul = 0;
			m_additionMana = 0;
		}
	}

	/// <summary>
	///  몬스터에게 이상상태 이팩트를 보여준다.
	/// </summary>
	/// <param name="state">상태번호,  1 = 독 , 2 = 기절, 3 = 둔화</param>
	public void OnAbnormalStateEffect(int state)
	{
		// The status-effect object is created once, on the first status effect.
		if(m_abnormalStateEffectObject == null)
		{			
			m_abnormalStateEffectObject = BoltUtil.CreateGameObject("abnormal_state_effect", "Objects/abnormal_state_effect");
			m_abnormalStateEffectObject.transform.parent = this.transform;
			m_abnormalStateEffectObject.transform.localPosition = new Vector3(0, 0, -0.001f); // 몬스터의 체력바 이펙트 밑에 나오게함

			m_poisonSprite = m_abnormalStateEffectObject.transform.FindChild("poison").GetComponent<tk2dAnimatedSprite>();
			m_stunSprite = m_abnormalStateEffectObject.transform.FindChild("stun").GetComponent<tk2dAnimatedSprite>();
			m_slowSprite = m_abnormalStateEffectObject.transform.FindChild("slow").GetComponent<tk2dSprite>();
			m_poisonSprite.GetComponent<MeshRenderer>().enabled = false;
			m_stunSprite.GetComponent<MeshRenderer>().enabled = false;
			m_slowSprite.GetComponent<MeshRenderer>().enabled = false;

			// Saves the body colour from before any tint, for restoring later.
			float r = m_monsterSprite.color.r;
			float g = m_monsterSprite.color.g;
			float b = m_monsterSprite.color.b;
			float a = m_monsterSprite.color.a;
			m_monsterColor = new Color(r, g, b, a);
		}


		switch(state)
		{
		case AbnormalState_.POISON:	// 1 = 독 
			m_poisonSprite.GetComponent<MeshRenderer>().enabled = true;
			// Poison tints the body green and slow tints it blue. Ending either one restores the
			// saved colour.
			m_monsterSprite.color = new Color(0, 1, 0, m_monsterSprite.color.a);
			m_poisonSprite.Play("poison");
			break;
		case AbnormalState_.STUN:	// 2 = 기절
			m_stunSprite.GetComponent<MeshRenderer>().enabled = true;
			m_stunSprite.Play("stun");
			break;
		case AbnormalState_.SLOW: // 3 = 둔화
			m_monsterSprite.color = new Color(0, 0.5f, 1, m_monsterSprite.color.a);
			m_slowSprite.GetComponent<MeshRenderer>().enabled = true;
			break;
		}
	}

	/// <summary>
	///  몬스터에게 이상상태 이팩트를 해제한다.
	/// </summary>
	/// <param name="state">상태번호,  1 = 독 , 2 = 기절, 3 = 둔화</param>
	public void OffAbnormalStateEffect(int state)
	{
		// Relies on OnAbnormalStateEffect having run first, because the sprites are created there.
		switch(state)
		{
		case AbnormalState_.POISON:	// 1 = 독  이팩트 종료
			m_poisonSprite.Stop();
			m_poisonSprite.GetComponent<MeshRenderer>().enabled = false;
			m_monsterSprite.color = new Color(m_monsterColor.r, m_monsterColor.g, m_monsterColor.b, m_monsterColor.a);
			break;
		case AbnormalState_.STUN:	// 2 = 기절	이팩트 종료
			m_stunSprite.Stop();
			m_stunSprite.GetComponent<MeshRenderer>().enabled = false;
			break;
		case AbnormalState_.SLOW: // 3 = 둔화	이팩트 종료
			m_slowSprite.GetComponent<MeshRenderer>().enabled = false;
			m_monsterSprite.color = new Color(m_monsterColor.r, m_monsterColor.g, m_monsterColor.b, m_monsterColor.a);
			break;
		}
	}

	#region [ 기절 관련 메소드 ] 
	/// <summary>
	/// 몬스터 기절 액션 메소드
	/// </summary>
	/// <param name="sustainmentTime">상태지속 시간</param>
	/// <param name="moveSpeedRate">몬스터 이동 속도 감소량</param>
	public void StunAction(float sustainmentTime, float moveSpeedRate)
	{
		StartCoroutine(StunProcess(sustainmentTime, moveSpeedRate));
	}

	/// <summary>
	/// A stun that arrives while already stunned is ignored; it does not extend the current one.
	/// </summary>
	private IEnumerator StunProcess(float sustainmentTime, float moveSpeedRate)
	{
		if(!m_bStun)
		{
			m_bStun = true;
			WalkStop();
			OnAbnormalStateEffect(AbnormalState_.STUN);
			yield return new WaitForSeconds(sustainmentTime);
			m_bStun = false;
			// 기절이 풀릴때 슬로우 상태가 아니면 다시 걷는다.
			if(!m_bSlow)
			{
				// If slow is still active, walking restarts when the slow ends instead.
				walk();
			}
			OffAbnormalStateEffect(AbnormalState_.STUN);
		}
	}
	#endregion
	
	#region [ 둔화 관련 메소드 ]
	public void SlowAction(float sustainmentTime, float moveSpeedRate)
	{
		StartCoroutine(SlowProcess(sustainmentTime, moveSpeedRate));
	}
	
	/// <summary>
	/// A slow that arrives while already slowed is ignored.
	/// </summary>
	private IEnumerator SlowProcess(float sustainmentTime, float moveSpeedRate)
	{
		if(!m_bSlow)
		{
			m_bSlow = true;
			this.MoveSpeedRate = moveSpeedRate;	// 조정되면서 이동이 재개된다.
			// 둔화 상태일때 현재 기절상세이면 이동을 견지한다.
			if(!m_bStun)
			{
				// Restarts the tween so the new speed applies. While stunned this is skipped, and
				// the stun's end restarts walking.
				WalkStop();
				walk();
			}	
			
			// Reveals the life bar and runs the death check without spawning an effect.
			ApplyAttackDamage(0);
			OnAbnormalStateEffect(AbnormalState_.SLOW);
			yield return new WaitForSeconds(sustainmentTime);
			m_bSlow = false;
			this.MoveSpeedRate = 0;
			if(!m_bStun)
			{
				WalkStop();
				walk();
			}
			OffAbnormalStateEffect(AbnormalState_.SLOW);
		}
	}
	#endregion

	#region [ 중독 관련 메소드 ]
	/// <summary>
	/// 몬스터 독 액션 메소드
	/// </summary>
	/// <param name="sustainmentTime">상태지속 시간</param>
	/// <param name="attackPower">몬스터 Hp감소량</param>
	public void PoisonAction(float sustainmentTime, float attackPower)
	{
		StartCoroutine(PoisonProcess(sustainmentTime, attackPower));
	}


	private IEnumerator PoisonProcess(float sustainmentTime, float attackPower)
	{
		if(!m_bPoison)
		{
			m_bPoison = true;
			StartCoroutine("PoisonLoop", attackPower);
			OnAbnormalStateEffect(AbnormalState_.POISON);
			yield return new WaitForSeconds(sustainmentTime);
			m_bPoison = false;
			StopCoroutine("PoisonLoop");
			OffAbnormalStateEffect(AbnormalState_.POISON);
		}	
	}

	/// <summary>
	/// Poison ignores resistances. The first tick lands at once, then one per second until the flag
	/// clears; duration 3 with power 10 deals at least 30.
	/// </summary>
	private IEnumerator PoisonLoop(float attackPower)
	{
		while(m_bPoison)
		{
			this.CurrentHp = this.CurrentHp - attackPower;
			ApplyAttackDamage(0);	// 중독 효과로 공격받은 이펙트 재생
			yield return new WaitForSeconds(1f);
		}
	}
	#endregion


	/// <summary>
	/// Critical damage ignores resistances and shows effect 5.
	/// </summary>
	public void CriticalAction(float attackPower)
	{
		this.CurrentHp = this.CurrentHp - attackPower;
		ApplyAttackDamage(UnitAttackEffectType_.Critical);
	}
}
