/*
 * Runs a placed trap that idles with an install sound until a "mob" touches it. It then plays its
 * burst animation and child effect with the item's sound and spawns a TrapArea carrying its
 * ItemNo. The object destroys itself when the effect clip completes.
 */
using UnityEngine;

public class TrapCapsuleItem : CapsuleItemBase {
	
	tk2dAnimatedSprite m_sprite;
	tk2dAnimatedSprite m_effectSprite;
	BoxCollider m_collider;
	
	void Start () {
		this.m_sprite = this.GetComponent<tk2dAnimatedSprite>();
		this.m_effectSprite = this.transform.FindChild("effect").GetComponent<tk2dAnimatedSprite>();
		// The effect child stays invisible until the trap is set off.
		this.m_effectSprite.GetComponent<MeshRenderer>().enabled = false;
		this.m_collider = this.GetComponent<BoxCollider>();
		
		this.m_sprite.Play("idle");
		SoundManager.Instance.PlaySoundEffect(this.audio, AudioClipIDs_.Capsule_Install);
	}
	
	
	void OnTriggerEnter(Collider col) {
		if (col.tag.Equals("mob")) {
			
			// The collider is disabled before anything else, so the trap fires once even when
			// several mobs enter together.
			this.m_collider.enabled = false;
			this.m_sprite.Play("boom");
			// The completion callback is attached to the effect sprite, so the trap's lifetime
			// follows the effect clip rather than the "boom" clip.
			this.m_effectSprite.animationCompleteDelegate = new tk2dAnimatedSprite.AnimationCompleteDelegate(BoomComplete);
			this.m_effectSprite.GetComponent<MeshRenderer>().enabled = true;
			this.m_effectSprite.Play("effect");
			
			SoundManager.Instance.PlaySoundEffect(this.audio, this.SoundIndex);
			
			GameObject trapArea = BoltUtil.CreateGameObject("Trap Area", "Objects/capsule Item/Trap Area", this.transform.position);
			trapArea.GetComponent<TrapArea>().ItemNo = this.ItemNo;
		
		}
	}
	
	void BoomComplete(tk2dAnimatedSprite sprite, int clipId) {
		Destroy(this.gameObject);
	}
}
