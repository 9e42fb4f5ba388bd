/*
 * Runs the short-lived area spawned where a trap fires. Start reads the item's stats through Init,
 * sets the sphere collider radius and schedules the object's destruction after half a second. Each
 * "mob" that enters in that window gets the effect chosen by ItemNo: poison, slow, stun or direct
 * damage. ItemNo must be set before Start, because Init reads it only once.
 */
using UnityEngine;
using System.Collections;

public class TrapArea : MonoBehaviour {
	
	public int ItemNo { get; set; }
	public float AttackRange { get; set; }
	public float AttackPower { get; set; }
	public float SustainmentTime { get; set; }
	public float MoveSpeedRate { get; set; }
	
	void Start () {
		// The radius is set in the collider's local units, overriding whatever the prefab holds.
		this.GetComponent<SphereCollider>().radius = 200f;
		Init();
		
		StartCoroutine(DestoryArea());
	}
	
	void OnTriggerEnter(Collider col) {
		if (col.tag.Equals("mob")) {
			ExecuteAttack(col.gameObject);	
		}
	}
	
	IEnumerator DestoryArea() {
		// The area catches only the mobs that enter during this 0.5-second window.
		yield return new WaitForSeconds(0.5f);
		Destroy(this.gameObject);
	}
	
	void ExecuteAttack(GameObject mobObject) {
		Monster monster = mobObject.GetComponent<Monster>();
		
		// Numbers from all three trap blocks share an effect; for example, 17, 52 and 59 all slow
		// the monster.
		switch (this.ItemNo) {
		case 51 :
		case 58 :
		case 16 :
			monster.PoisonAction(this.SustainmentTime, this.AttackPower);
			break;
		case 52 :
		case 59 :
		case 17 :
			monster.SlowAction(this.SustainmentTime, this.MoveSpeedRate);
			break;
		case 53 :
		case 60 :
		case 18 :
			// Stun receives MoveSpeedRate as its second argument, just like slow.
			monster.StunAction(this.SustainmentTime, this.MoveSpeedRate);
			break;
		case 54 :
		case 61 :
		case 19 :
			// Fire takes AttackPower straight off CurrentHp, then calls ApplyAttackDamage(1) and
			// plays the hit sound on the monster.
			monster.CurrentHp = monster.CurrentHp - this.AttackPower;
			monster.ApplyAttackDamage(1);
			SoundManager.Instance.PlaySoundEffect(mobObject.audio, AudioClipIDs_.Attacked_Soldier);
			break;
		}
	}
	
	/// <summary>
	/// The order of option values differs by kind. Poison holds power in [0] and time in [1]. Ice
	/// and shock hold time in [0] and rate in [1]. Fire has only power, in [0]. Stone items (20,
	/// 55, 62) have no case, so their stats stay 0 and ExecuteAttack does nothing for them.
	/// </summary>
	void Init() {
		switch (this.ItemNo) {
		case 16 :
			this.AttackPower = DataManager.Instance.GetItemData(16).GetLevelData(1).OptionValues[0];
			this.SustainmentTime = DataManager.Instance.GetItemData(16).GetLevelData(1).OptionValues[1];
			break;
		case 17 :
			this.SustainmentTime = DataManager.Instance.GetItemData(17).GetLevelData(1).OptionValues[0];
			this.MoveSpeedRate = DataManager.Instance.GetItemData(17).GetLevelData(1).OptionValues[1];
			break;
		case 18 :
			this.SustainmentTime = DataManager.Instance.GetItemData(18).GetLevelData(1).OptionValues[0];
			this.MoveSpeedRate = DataManager.Instance.GetItemData(18).GetLevelData(1).OptionValues[1];
			break;
		case 19 :
			this.AttackPower = DataManager.Instance.GetItemData(19).GetLevelData(1).OptionValues[0];
			break;
		case 51 :
			this.AttackPower = DataManager.Instance.GetItemData(51).GetLevelData(1).OptionValues[0];
			this.SustainmentTime = DataManager.Instance.GetItemData(51).GetLevelData(1).OptionValues[1];
			break;
		case 52 :
			this.SustainmentTime = DataManager.Instance.GetItemData(52).GetLevelData(1).OptionValues[0];
			this.MoveSpeedRate = DataManager.Instance.GetItemData(52).GetLevelData(1).OptionValues[1];
			break;
		case 53 :
			this.SustainmentTime = DataManager.Instance.GetItemData(53).GetLevelData(1).OptionValues[0];
			this.MoveSpeedRate = DataManager.Instance.GetItemData(53).GetLevelData(1).OptionValues[1];
			break;
		case 54 :
			this.AttackPower = DataManager.Instance.GetItemData(54).GetLevelData(1).OptionValues[0];
			break;
		case 58 :
			this.AttackPower = DataManager.Instance.GetItemData(58).GetLevelData(1).OptionValues[0];
			this.SustainmentTime = DataManager.Instance.GetItemData(58).GetLevelData(1).OptionValues[1];
			break;
		case 59 :
			this.SustainmentTime = DataManager.Instance.GetItemData(59).GetLevelData(1).OptionValues[0];
			this.MoveSpeedRate = DataManager.Instance.GetItemData(59).GetLevelData(1).OptionValues[1];
			break;
		case 60 :
			this.SustainmentTime = DataManager.Instance.GetItemData(60).GetLevelData(1).OptionValues[0];
			this.MoveSpeedRate = DataManager.Instance.GetItemData(60).GetLevelData(1).OptionValues[1];
			break;
		case 61 :
			this.AttackPower = DataManager.Instance.GetItemData(61).GetLevelData(1).OptionValues[0];
			break;
		}
		
	}
}
