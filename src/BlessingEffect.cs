/*
 * Plays a two-sprite skill effect: RunEffect1 centres the object on the main camera, records each
 * sprite's start and hides it, and a coroutine then sends the sprites to fixed destinations one
 * after another. Each iTween move calls OnStartMoveEffect and OnCompleteMoveEffect on the moved
 * object, and after the last wait the parent Unit receives an "Animation Complete" event. The fade
 * methods look up the black or white fade object by name on each call.
 */
using UnityEngine;
using System.Collections;


public class BlessingEffect : MonoBehaviour 
{
	public tk2dAnimatedSprite[] effects = null;
	void Awake()
	{		
		//	오디오 
		gameObject.AddComponent<AudioSource>();
		audio.playOnAwake = false;
		audio.rolloffMode = AudioRolloffMode.Linear;
	}
	
	//	스킬 시전 이펙트 실행
	public void RunEffect1()
	{
		transform.position = new Vector3(Camera.mainCamera.transform.position.x, 
							Camera.mainCamera.transform.position.y, 
							transform.position.z);
		
		foreach(tk2dAnimatedSprite effect in effects)
		{
			effect.GetComponent<BlessingEffectObject>().StartPos = new Vector3(effect.transform.position.x, 
																			effect.transform.position.y, 
																			effect.transform.position.z);
			effect.GetComponent<MeshRenderer>().enabled = false;
				
		}
		
		float worldPosY = transform.position.y;
		// Requires at least two entries in effects; the two destinations mirror each other at x
		// -475 and 475, and y is offset by the camera-aligned y, so a y of 100 gives -334.
		effects[0].GetComponent<BlessingEffectObject>().DestPos = new Vector3(-475.0f, -434.0f + worldPosY, effects[0].transform.position.z);
		effects[1].GetComponent<BlessingEffectObject>().DestPos = new Vector3(475.0f, -434.0f + worldPosY, effects[1].transform.position.z);
		
		StartCoroutine(this.MoveEffect(1.0f));
		
		SoundManager.Instance.PlaySoundEffect(audio, "ac@36");
	}
	
	//	스킬 발동 이펙트 실행
	public void RunEffect2()
	{
	}
	
	//	스킬 이펙트 시작
	IEnumerator MoveEffect(float time)
	{
		foreach(tk2dAnimatedSprite effect in effects)
		{
			iTween.MoveTo(effect.gameObject, iTween.Hash("position", effect.GetComponent<BlessingEffectObject>().DestPos, "speed", 620.0f, "easetype", iTween.EaseType.linear, "onstart", "OnStartMoveEffect", "oncomplete", "OnCompleteMoveEffect"));
			// With two effects and time 1.0, the second move starts one second after the first,
			// and the unit event fires one second after that.
			yield return new WaitForSeconds(time);
		}
	
		//	버프 스킬 중지
		transform.parent.GetComponent<Unit>().SetFsmEvent("Animation Complete");
	}
	
	public void FadeOut()
	{
		GameObject.Find("FadeInOut@Black").GetComponent<FadeInOut>().FadeOut();
	}
	
	public void FadeHide()
	{
		GameObject.Find("FadeInOut@Black").GetComponent<FadeInOut>().FadeHide();
	}
	
	public void FlashFadeIn()
	{
		GameObject.Find("FadeInOut@White").GetComponent<FadeInOut>().FadeIn();
	}
	
	public void FlashFadeHide()
	{
		GameObject.Find("FadeInOut@White").GetComponent<FadeInOut>().FadeHide();
	}
}
