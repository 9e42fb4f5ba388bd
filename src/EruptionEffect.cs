/*
 * Runs an eruption skill effect that shows and plays sprites one after another while centered on
 * the camera. Each sprite hides again when its animation ends. After the sequence, the parent
 * Unit's FSM gets "Animation Complete".
 */
using System.Collections;
using UnityEngine;

public class EruptionEffect : MonoBehaviour {

	public tk2dAnimatedSprite[] effects;

	private void Awake () 
	{
		gameObject.AddComponent<AudioSource>();
		audio.playOnAwake = false;
		audio.rolloffMode = AudioRolloffMode.Linear;
	}
	
	private void Start()
	{
		foreach(tk2dAnimatedSprite sprite in effects)
		{
			sprite.GetComponent<MeshRenderer>().enabled = false;
			// The delegate set here hides each sprite once its animation ends.
			sprite.animationCompleteDelegate = EffectComplete;
		}
	}
	
	private void EffectComplete( tk2dAnimatedSprite sprite, int clipId )
	{
		sprite.GetComponent<MeshRenderer>().enabled = false;
	}
	
	public void RunEffect1()
	{
		transform.position = new Vector3( Camera.mainCamera.transform.position.x, Camera.mainCamera.transform.position.y,
		                                 transform.position.z );
		
		StartCoroutine( Effect1() );

		SoundManager.Instance.PlaySoundEffect(audio, "ac@30");
	}
	
	private IEnumerator Effect1()
	{
		int effectCount = 0;
		// There are twelve steps: steps 0–10 use their own index, and step 11 replays effects[6].
		// So the array needs at least 11 entries.
		while( effectCount < 12 )
		{
			if( effectCount == 11 )
			{
				effects[6].GetComponent<MeshRenderer>().enabled = true;
				effects[6].Play();
			}
			else
			{
				effects[effectCount].GetComponent<MeshRenderer>().enabled = true;
				effects[effectCount].Play();
			}
			effectCount++;
			// The count goes up before the wait, so the gaps shrink from about 0.197 s to 0.16 s.
			// The whole sequence takes about 2.14 s.
			yield return new WaitForSeconds(0.2f - effectCount/300f);
		}
		
		transform.parent.GetComponent<Unit>().SetFsmEvent("Animation Complete");
	}
	
	public void RunEffect2()
	{
		// Plays every sprite at once, without recentering or signalling the FSM.
		foreach( tk2dAnimatedSprite sprite in effects )
		{
			sprite.GetComponent<MeshRenderer>().enabled = true;
			sprite.Play();
		}		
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
