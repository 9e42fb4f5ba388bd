using UnityEngine;
using System.Collections;

public class BlinkObject : MonoBehaviour 
{
	//	-------------------------
	//	Field (다른 클래스에서 사용하는 변수)
	//	-------------------------

	//	-------------------------
	//	Field (클래스 내부에서 사용하는 변수)
	//	-------------------------	
	MeshRenderer m_spriteMeshRenderer;
	
	//	-------------------------     
	//	Property (외부 인터페이스)
	//	-------------------------
	
	// Use this for initialization
	void Start () 
	{
		m_spriteMeshRenderer = GetComponent<MeshRenderer>();
		StartCoroutine(Blink(0.3f));
	}
	
	IEnumerator Blink(float interval)
	{
		// Real time is used, so blinking continues while Time.timeScale is 0.
		float intervalTime = Time.realtimeSinceStartup + interval;
	
		// The coroutine never ends by itself and stops only when the object is disabled or
		// destroyed.
		while (true) 
		{
			while(Time.realtimeSinceStartup < intervalTime)
			{
				yield return null;
			}
			
			m_spriteMeshRenderer.enabled = !m_spriteMeshRenderer.enabled;
			intervalTime = Time.realtimeSinceStartup + interval;
		}
	}
}
