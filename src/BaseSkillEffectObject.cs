using UnityEngine;

public class BaseSkillEffectObject : MonoBehaviour 
{
	//	-------------------------
	//	Field (다른 클래스에서 사용하는 변수)
	//	-------------------------	
	
	//	-------------------------
	//	Field (클래스 내부에서 사용하는 변수)
	//	-------------------------	
	
	//	-------------------------     
	//	Property (외부 인터페이스)
	//	-------------------------

	protected virtual void Awake()
	{
		//	오디오 
		gameObject.AddComponent<AudioSource>();
		// audio refers to the AudioSource added on the line above. Derived effects must call
		// base.Awake.
		audio.playOnAwake = false;
		audio.rolloffMode = AudioRolloffMode.Linear;

	}

	// Use this for initialization
	protected virtual void Start () 
	{
	}
		
	// Update is called once per frame
	protected virtual void Update ()
	{
	}
}
