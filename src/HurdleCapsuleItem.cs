/*
 * Runs a placed obstacle that idles, hands itself to any "mob" that enters its trigger through
 * SetHurdleObject, and after a data-driven time plays "hide". The object destroys itself when that
 * clip completes.
 */
using UnityEngine;
using System.Collections;

public class HurdleCapsuleItem : CapsuleItemBase {
	
	tk2dAnimatedSprite m_sprite;
	BoxCollider m_collider;
	
	float m_sustainmentTime;
	
	void Start () {
		// The lifetime in seconds is the first option value of this item's level-1 data.
		this.m_sustainmentTime = DataManager.Instance.GetItemData(this.ItemNo).GetLevelData(1).OptionValues[0];
		this.m_sprite = this.GetComponent<tk2dAnimatedSprite>();
		this.m_collider = this.GetComponent<BoxCollider>();
		this.m_sprite.animationCompleteDelegate = new tk2dAnimatedSprite.AnimationCompleteDelegate(AnimationCompleteDelegate);
		
		this.m_sprite.Play("idle");
		SoundManager.Instance.PlaySoundEffect(this.audio, this.SoundIndex);
		StartCoroutine(DestroyObject(this.m_sustainmentTime));
	}
	
	void OnTriggerEnter(Collider col) {
		if (col.tag.Equals("mob")) {
			col.gameObject.SendMessage("SetHurdleObject", base.gameObject);
		}
	}
	
	IEnumerator DestroyObject(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		this.m_sprite.Play("hide");
	}
	
	/// <summary>
	/// Only the end of the "hide" clip destroys the object; the end of any other clip is ignored.
	/// </summary>
	void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId) {
		if (sprite.CurrentClip.name.Equals("hide")) {
			Destroy(this.gameObject);
		}
	}
		
}
