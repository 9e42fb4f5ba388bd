/*
 * Runs the effect object of an instant capsule item. Start plays its child "effect" animation and
 * sound and applies the item's effect once. The object destroys itself when that animation
 * completes.
 */
using UnityEngine;

public class InstantCapsuleItem : CapsuleItemBase {
	
	int m_recoveryLifeCount;
	
	tk2dAnimatedSprite m_effectSprite;
	
	void Start () {
		Transform effect = this.transform.FindChild("effect");
		
		// Without an "effect" child, nothing plays, no effect is applied and this class never
		// destroys the object.
		if (effect != null) {
			this.m_effectSprite = effect.GetComponent<tk2dAnimatedSprite>();
			this.m_effectSprite.animationCompleteDelegate = new tk2dAnimatedSprite.AnimationCompleteDelegate(EffectComplete);
			this.m_effectSprite.Play("effect");
			SoundManager.Instance.PlaySoundEffect(this.audio, this.SoundIndex);
			ExecuteItem();	
		}
	}
	
	void EffectComplete(tk2dAnimatedSprite sprite, int clipId) {
		Destroy(this.gameObject);
	}
	
	void ExecuteItem() {
		switch (this.ItemNo) {
		case 21 :
			//체력 회복
			this.m_recoveryLifeCount = System.Convert.ToInt32(DataManager.Instance.GetItemData(21).GetLevelData(1).OptionValues[0]);
			// The heal applies only below the maximum and the sum is not capped here; at life 9 of
			// 10 with a recovery of 3, the gate is set to 12.
			if (StageManager.Instance.CurrentGateLife < StageManager.Instance.MaxGateLife) {
				StageManager.Instance.CurrentGateLife = StageManager.Instance.CurrentGateLife + this.m_recoveryLifeCount;
			}
			break;
		case 22 :
			// Each buff item passes its own number along with the two constant arguments 1 and 1.
			StageManager.Instance.InvokeBuff(22, 1, 1);
			break;
		case 23 :
			StageManager.Instance.InvokeBuff(23, 1, 1);
			break;
		case 56 :	
			StageManager.Instance.InvokeBuff(56, 1, 1);
			break;
		case 57 :	
			StageManager.Instance.InvokeBuff(57, 1, 1);
			break;
		case 63 :	
			StageManager.Instance.InvokeBuff(63, 1, 1);
			break;
		case 64 :	
			StageManager.Instance.InvokeBuff(64, 1, 1);
			break;
		}
	}
}
