/*
 * Shows and animates its body and effect sprites only while an iTween move runs: Start hides them,
 * OnStartMoveEffect shows and plays them, and OnCompleteMoveEffect stops them, rewinds them to
 * frame 0, hides them and moves the body sprite to StartPos.
 */
using UnityEngine;

public class BlessingEffectObject : BaseSkillEffectObject 
{
	public tk2dAnimatedSprite m_bodySprite;
	public tk2dAnimatedSprite m_effectSprite;

	//	-------------------------     
	//	Property (외부 인터페이스)
	//	-------------------------
	public Vector3 StartPos
	{
		get;
		set;
	}
	
	public Vector3 DestPos
	{
		get;
		set;
	}
	
	protected override void Awake()
	{
		base.Awake();
	}

	// Use this for initialization
	protected override void Start () 
	{
		base.Start();
		
		//	OnStartMoveEffect 이벤트 전까지 숨김처리
		m_bodySprite.GetComponent<MeshRenderer>().enabled = false;
		m_effectSprite.GetComponent<MeshRenderer>().enabled = false;
	}

	// Update is called once per frame
	protected override void Update () 
	{
		base.Update();
	}
	
	public void OnStartMoveEffect()
	{
		m_bodySprite.GetComponent<MeshRenderer>().enabled = true;
		m_effectSprite.GetComponent<MeshRenderer>().enabled = true;

		m_bodySprite.Play();
		m_effectSprite.Play();
	}
	
	public void OnCompleteMoveEffect()
	{
		m_bodySprite.Stop();
		m_effectSprite.Stop();
		
		m_bodySprite.SetFrame(0);
		m_effectSprite.SetFrame(0);	

        m_bodySprite.GetComponent<MeshRenderer>().enabled = false;
        m_effectSprite.GetComponent<MeshRenderer>().enabled = false;
		
		// StartPos is filled in by BlessingEffect before the move, so the next run starts from the
		// same place.
		m_bodySprite.transform.position = StartPos;
	}
}
