/*
 * Runs a blizzard skill effect: RunEffect1 centers this object on the main camera, saves each
 * sprite's current position as its return point, hides it, and gives it a vertical destination
 * offset from the new y. The MoveEffect coroutine then reveals the sprites one at a time, 0.2 s
 * apart, and sends each to its destination with iTween. The tween callbacks go to each sprite's
 * BlizzardEffectObject, which plays the sprite's animation and later puts the sprite back at its
 * saved position. Once every sprite has been launched, the parent Unit's FSM is told the animation
 * is complete.
 */
using System.Collections;
using UnityEngine;

public class BlizzardEffect : MonoBehaviour {

	public tk2dAnimatedSprite[] effects;

	private void Awake () 
	{
		// The AudioSource is added here so the `audio` shorthand finds it. With playOnAwake off,
		// it stays silent until PlaySoundEffect uses it.
		gameObject.AddComponent<AudioSource>();
		audio.playOnAwake = false;
		audio.rolloffMode = AudioRolloffMode.Linear;
	}
	
	public void RunEffect1()
	{
		// Only x and y follow the camera, so the effect keeps its own depth.
		transform.position = new Vector3( Camera.mainCamera.transform.position.x, Camera.mainCamera.transform.position.y,
		                                 transform.position.z );
		
		foreach(tk2dAnimatedSprite effect in effects)
		{
			// StartPos is read after the recentering above. EffectAnimComplete moves the sprite
			// back here, so a later run starts from the same layout.
			effect.GetComponent<BlizzardEffectObject>().StartPos = new Vector3( effect.transform.position.x, 
			                                                                      effect.transform.position.y, 
			                                                                      effect.transform.position.z);
			// Each sprite stays hidden until MoveEffect launches it.
			effect.GetComponent<MeshRenderer>().enabled = false;
		}
		
		// Destinations keep each sprite's x and z, so all movement is vertical. For example, with
		// the camera at y 10, effects[0] heads to y 18 and effects[2] to y -110. The array needs
		// at least 15 entries.
		float posY = transform.position.y;
		effects[0].GetComponent<BlizzardEffectObject>().DestPos = new Vector3( effects[0].transform.position.x, 8f + posY, effects[0].transform.position.z);
		effects[1].GetComponent<BlizzardEffectObject>().DestPos = new Vector3( effects[1].transform.position.x, -29f + posY,effects[1].transform.position.z);
		effects[2].GetComponent<BlizzardEffectObject>().DestPos = new Vector3( effects[2].transform.position.x,-120f + posY, effects[2].transform.position.z);
		effects[3].GetComponent<BlizzardEffectObject>().DestPos = new Vector3( effects[3].transform.position.x, 4.6f + posY,effects[3].transform.position.z);
		effects[4].GetComponent<BlizzardEffectObject>().DestPos = new Vector3( effects[4].transform.position.x,-80f + posY,  effects[4].transform.position.z);
		effects[5].GetComponent<BlizzardEffectObject>().DestPos = new Vector3( effects[5].transform.position.x,-9f + posY,  effects[5].transform.position.z);
		effects[6].GetComponent<BlizzardEffectObject>().DestPos = new Vector3( effects[6].transform.position.x,-178f + posY,  effects[6].transform.position.z);
		effects[7].GetComponent<BlizzardEffectObject>().DestPos = new Vector3( effects[7].transform.position.x, 93.1f + posY, effects[7].transform.position.z);
		effects[8].GetComponent<BlizzardEffectObject>().DestPos = new Vector3( effects[8].transform.position.x, 100.3f + posY,effects[8].transform.position.z);
		effects[9].GetComponent<BlizzardEffectObject>().DestPos = new Vector3( effects[9].transform.position.x,-222.2f + posY,  effects[9].transform.position.z);
		effects[10].GetComponent<BlizzardEffectObject>().DestPos = new Vector3(effects[10].transform.position.x, 94.7f + posY, effects[10].transform.position.z);
		effects[11].GetComponent<BlizzardEffectObject>().DestPos = new Vector3(effects[11].transform.position.x,-141.9f + posY, effects[11].transform.position.z);
		effects[12].GetComponent<BlizzardEffectObject>().DestPos = new Vector3(effects[12].transform.position.x, -85.9f + posY, effects[12].transform.position.z);
		effects[13].GetComponent<BlizzardEffectObject>().DestPos = new Vector3(effects[13].transform.position.x, 66.2f + posY, effects[13].transform.position.z);
		effects[14].GetComponent<BlizzardEffectObject>().DestPos = new Vector3(effects[14].transform.position.x,-141.8f + posY, effects[14].transform.position.z);
		
		// Sprites start 0.2 s apart. With 15 sprites there are 15 waits, so the FSM event fires
		// about 3 s after this call.
		StartCoroutine( MoveEffect( 0.2f) );

		// The sound starts at once and runs alongside the coroutine.
		SoundManager.Instance.PlaySoundEffect(audio, AudioClipIDs_.Witch_Skill_2);
	}

	public void RunEffect2()
	{
	}

	private IEnumerator MoveEffect( float time )
	{
		foreach( tk2dAnimatedSprite effect in effects )
		{
			// The scale is reset to 1 before each launch so every sprite starts the same size.
			effect.GetComponent<MeshRenderer>().enabled = true;
			effect.transform.localScale = new Vector3( 1f, 1f, 1f );
			
			// The movement is linear at 620 units per second, so the travel time depends on
			// distance: 120 units takes about 0.19 s. The callback names must match the methods on
			// BlizzardEffectObject.
			iTween.MoveTo(effect.gameObject, iTween.Hash("position", effect.GetComponent<BlizzardEffectObject>().DestPos,
			                                             "speed", 620f, "easetype", iTween.EaseType.linear,
			                                             "onstart", "OnStartMoveEffect", "oncomplete", "OnCompleteMoveEffect"));
			
			yield return new WaitForSeconds(time);
		}
		
		// This fires after the last launch and wait, not when the tweens finish. It needs a parent
		// that has a Unit.
		transform.parent.GetComponent<Unit>().SetFsmEvent("Animation Complete");
	}
	
	/// <summary>
	/// These helpers look up the overlay by name on every call. The black overlay serves FadeOut
	/// and FadeHide, and the white one serves the flash.
	/// </summary>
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
