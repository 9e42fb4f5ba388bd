/*
 * Plays a hero skill intro over the black fade overlay, together with intro and voice sounds. When
 * the hero animation ends, it removes itself, hides the overlay, sends "Skill 2" to the selected
 * unit and plays that unit's skill sound.
 */
using UnityEngine;

public class HeroSkillIntro: MonoBehaviour {
	
	public tk2dAnimatedSprite heroImageSprite;
	public AutoSpriteBase liteLineSprite;
	public tk2dSprite skillName;
	
	private Vector3[] m_linePositions = new Vector3[50];
	private System.Collections.Generic.List<Vector3> m_targetPositions = new System.Collections.Generic.List<Vector3>();
	private void Awake () 
	{
		gameObject.AddComponent<AudioSource>();
		audio.playOnAwake = false;
		audio.rolloffMode = AudioRolloffMode.Linear;
	}
	
	void Start () 
	{
		// The black overlay is set fully opaque and shown for the length of the intro.
		SetFadeAlpha(1);
		FadeShow();
		
		heroImageSprite.animationCompleteDelegate = heroImageAniComplete;
		heroImageSprite.Play();

		SoundManager.Instance.PlaySoundEffect(audio, AudioClipIDs_.Skill_Intro);
		// The voice plays on the selected unit's own AudioSource, not this object's.
		string soundIndex = UnitManager.Instance.SelectedUnit.GetSkillVoiceClipID();
		SoundManager.Instance.PlayVoiceEffect(UnitManager.Instance.SelectedUnit.audio, soundIndex);
		
	}

	private void heroImageAniComplete( tk2dAnimatedSprite sprite, int clipId )
	{		
		// Destroy takes effect at the end of the frame, so the rest of this method still runs.
		Destroy(gameObject);
		FadeHide ();
		UnitManager.Instance.SelectedUnit.SetFsmEvent("Skill 2");

		
		string skillEffectSound = null;
		// A unit type outside these four cases leaves skillEffectSound null.
		switch(UnitManager.Instance.SelectedUnit.Type)
		{
		case UnitType_.Assassin:
			skillEffectSound = AudioClipIDs_.Assassin_Skill_1;
			break;
		case UnitType_.Defender:
			skillEffectSound = AudioClipIDs_.Defender_Skill_1;
			break;
		case UnitType_.Witch:
			skillEffectSound = AudioClipIDs_.Witch_Skill_1;
			break;
		case UnitType_.Summoner:
			skillEffectSound = AudioClipIDs_.Summoner_Skill_1;
			break;
		}
		SoundManager.Instance.PlaySoundEffect(UnitManager.Instance.SelectedUnit.audio, skillEffectSound);
	}
	
	public void SetFadeAlpha(float alpha) {
		GameObject.Find ("FadeInOut@Black").GetComponent<FadeInOut> ().SetAlpha (alpha);
	}
	
	public void FadeShow()
	{
		GameObject.Find ("FadeInOut@Black").GetComponent<FadeInOut> ().FadeShow ();
	}

	public void FadeHide() 
	{
		GameObject.Find ("FadeInOut@Black").GetComponent<FadeInOut> ().FadeHide ();
	}
}
