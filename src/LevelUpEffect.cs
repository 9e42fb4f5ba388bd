/*
 * Plays a one-shot sprite animation when PlayEffect is called, then destroys its own object when
 * the animation ends.
 */
using UnityEngine;

public class LevelUpEffect : MonoBehaviour {

	public tk2dAnimatedSprite effectSprite;
	
	// Use this for initialization
	void Start () 
	{
		effectSprite.animationCompleteDelegate = AniEnd;
	}

	public void PlayEffect()
	{
		effectSprite.Play();
	}
	
	private void AniEnd( tk2dAnimatedSprite sprite, int clipId )
	{
		Destroy(gameObject);
	}
}
