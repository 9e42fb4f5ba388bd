/*
 * Drives a screen-wide skill effect whose sprites start hidden, are shown while their clip plays
 * and hide again when it completes. RunEffect1 centres the object on the main camera, plays the
 * sprites one after another with a sound, and then sends "Animation Complete" to the Unit on the
 * parent object. The fade methods forward to scene objects found by name.
 */
using UnityEngine;
using System.Collections;

public class MoonBladeEffect : MonoBehaviour 
{
	public tk2dAnimatedSprite[] effects;
	
	void Awake()
	{
		this.gameObject.AddComponent<AudioSource>();	// 어스 팩스를 사용하기위해 오디오 소스를 추가한다.	
		this.audio.playOnAwake = false;				// 시작시 플레이 되지않도록한다.
		this.audio.rolloffMode = AudioRolloffMode.Linear;
		
	}
	
	void Start () {
	
		foreach( tk2dAnimatedSprite sprite in effects)
		{
			sprite.GetComponent<MeshRenderer>().enabled = false;
			sprite.animationCompleteDelegate = EffectComplete;
		}
	}
	
	void Update () {
	
	}
	
	private void EffectComplete(tk2dAnimatedSprite sprite, int clipId)
	{
		sprite.GetComponent<MeshRenderer>().enabled = false;
	}
	
	public void RunEffect1()
	{
		this.transform.position = new Vector3(Camera.mainCamera.transform.position.x, Camera.mainCamera.transform.position.y, this.transform.position.z);
		StartCoroutine(Effect1());
		SoundManager.Instance.PlaySoundEffect(this.audio, AudioClipIDs_.Assassin_Skill_2);
	}

	private IEnumerator Effect1()
	{
		int effectCount = 0;

		// Twelve steps: steps 0 to 10 play effects[0] to effects[10], and step 11 replays
		// effects[6], so the array needs at least eleven sprites.
		while(effectCount < 12)
		{
			if(effectCount == 11)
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
			// The delay shrinks after each step, e.g. 0.2 - 1/300 ≈ 0.197 s after the first and
			// 0.2 - 12/300 = 0.16 s after the last.
			yield return new WaitForSeconds(0.2f - (effectCount/300f));
		}
		this.transform.parent.GetComponent<Unit>().SetFsmEvent("Animation Complete");
	}
	
	public void RunEffect2()
	{
		foreach(tk2dAnimatedSprite sprite in effects)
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
