/*
 * Holds one blizzard sprite's start and destination, both set by BlizzardEffect. When its tween
 * ends it plays the sprite's animation, and when the animation ends it hides the sprite and resets
 * it for reuse.
 */
using UnityEngine;

public class BlizzardEffectObject : BaseSkillEffectObject {

	public Vector3 StartPos{ get; set;}
	public Vector3 DestPos{ get; set;}

	protected override void Awake ()
	{
		base.Awake ();
	}
	
	protected override void Start ()
	{
		base.Start ();
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		gameObject.GetComponent<tk2dAnimatedSprite>().animationCompleteDelegate = EffectAnimComplete;
	}
	 
	protected override void Update ()
	{
		base.Update ();
	}
	
	public void OnStartMoveEffect()
	{
	}
	
	
	public void OnCompleteMoveEffect()
	{
		gameObject.GetComponent<tk2dAnimatedSprite>().Play();
	}
	
	private void EffectAnimComplete( tk2dAnimatedSprite sprite, int clipId )
	{
		sprite.SetFrame(0);
		sprite.GetComponent<MeshRenderer>().enabled = false;
		// This rewinds the sprite to frame 0, hides it and returns it to StartPos, ready for the
		// next run.
		sprite.transform.position = StartPos;
	}
}
