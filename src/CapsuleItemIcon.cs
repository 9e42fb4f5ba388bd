/*
 * Stands for a capsule item held in an inventory slot and applies it when used. Start sorts ItemNo
 * into trap or instant. UseItem then either spawns a trap prefab at the given position or spawns
 * an instant effect object. After that it records the use in StageManager and GameManager, empties
 * the slot and refreshes the bottom menu. ItemNo must be set before Start runs, because the
 * sorting happens only there.
 */
using UnityEngine;

public class CapsuleItemIcon : MonoBehaviour {
	
	public int ItemNo { get; set; }
	public int SlotNo { get; set; }
	
	/// <summary>
	/// Set only in Start; it keeps its default value when ItemNo lies in none of the ranges below.
	/// </summary>
	private int m_capsuleType;
	public int CapsuleType {
		get {
			return this.m_capsuleType;
		}
	}
	
	void Start () {
		// Traps are 16–20, 51–55 and 58–62, five items per block in the order Poison, Ice, Shock,
		// Fire, Stone, as InstallTrap shows. Instants are 21–24, 56–57 and 63–64.
		if ((this.ItemNo >= 16 && this.ItemNo <= 20) ||
			(this.ItemNo >= 51 && this.ItemNo <= 55) ||
			(this.ItemNo >= 58 && this.ItemNo <=62)) {
			this.m_capsuleType = CapsuleItemType_.Trap;
		} else if ((this.ItemNo >= 21 && this.ItemNo <= 24) ||
			       (this.ItemNo >= 56 && this.ItemNo <= 57) ||
			       (this.ItemNo >= 63 && this.ItemNo <=64)) {
			this.m_capsuleType = CapsuleItemType_.Instant;
		}
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// pos is used only for traps. Instant items place themselves at the gate or at the camera.
	/// </summary>
	public void UseItem(Vector2 pos) {

		switch (this.m_capsuleType) {
		case CapsuleItemType_.Trap :
			this.InstallTrap(pos);
			break;
		case CapsuleItemType_.Instant :
			// Cure (21) is refused when the gate is already at full life or the stage behaviour is
			// not in its "Run Wave" state. The early return comes before any bookkeeping, so the
			// item stays in its slot and is not counted.
			if (this.ItemNo == 21) {
				if (StageManager.Instance.CurrentGateLife == StageManager.Instance.MaxGateLife || !StageManager.Instance.behavior.ActiveStateName.Equals("Run Wave")) return;
			}
			this.UseInstant();
			break;
		}
		// Runs once the item has been applied, adding one to the stage's per-item count and to the
		// overall use count and freeing SlotNo.
		StageManager.Instance.AddCapsuleItemUseCount(this.ItemNo, 1);
		GameManager.instance.RemoveCapsuleItem(this.SlotNo);
		GameManager.instance.CapsuleItemUseCount++;
		
		// The menu is looked up by name on each use, so a GameObject named "BottomMenu" with a
		// StageBottomMenu component must be in the scene.
		GameObject.Find("BottomMenu").GetComponent<StageBottomMenu>().UpdateItemSlot();
	}
	
	/// <summary>
	/// The three trap blocks share prefabs and sounds; for example, 16, 51 and 58 all create a
	/// Poison Trap. Each is placed at pos with z fixed at -5.
	/// </summary>
	private void InstallTrap(Vector2 pos) {
		GameObject item = null;
		switch (this.ItemNo) {
		case 16 :
			item = BoltUtil.CreateGameObject("Poison Trap", "Objects/capsule Item/Poison Trap", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Poison;
			break;
		case 17 :
			item = BoltUtil.CreateGameObject("Ice Trap", "Objects/capsule Item/Ice Trap", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Ice;
			break;
		case 18 :
			item = BoltUtil.CreateGameObject("Shock Trap", "Objects/capsule Item/Shock Trap", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Shock;
			break;
		case 19 :
			item = BoltUtil.CreateGameObject("Fire Trap", "Objects/capsule Item/Fire Trap", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Fire;
			break;
		case 20 :
			item = BoltUtil.CreateGameObject("Stone", "Objects/capsule Item/Stone", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Stone;
			break;
		case 51 :
			item = BoltUtil.CreateGameObject("Poison Trap", "Objects/capsule Item/Poison Trap", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Poison;
			break;
		case 52 :
			item = BoltUtil.CreateGameObject("Ice Trap", "Objects/capsule Item/Ice Trap", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Ice;
			break;
		case 53 :
			item = BoltUtil.CreateGameObject("Shock Trap", "Objects/capsule Item/Shock Trap", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Shock;
			break;
		case 54 :
			item = BoltUtil.CreateGameObject("Fire Trap", "Objects/capsule Item/Fire Trap", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Fire;
			break;
		case 55 :
			item = BoltUtil.CreateGameObject("Stone", "Objects/capsule Item/Stone", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Stone;
			break;
		case 58 :
			item = BoltUtil.CreateGameObject("Poison Trap", "Objects/capsule Item/Poison Trap", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Poison;
			break;
		case 59 :
			item = BoltUtil.CreateGameObject("Ice Trap", "Objects/capsule Item/Ice Trap", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Ice;
			break;
		case 60 :
			item = BoltUtil.CreateGameObject("Shock Trap", "Objects/capsule Item/Shock Trap", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Shock;
			break;
		case 61 :
			item = BoltUtil.CreateGameObject("Fire Trap", "Objects/capsule Item/Fire Trap", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Fire;
			break;
		case 62 :
			item = BoltUtil.CreateGameObject("Stone", "Objects/capsule Item/Stone", new Vector3(pos.x, pos.y, -5f));
			item.GetComponent<CapsuleItemBase>().SoundIndex = AudioClipIDs_.Capsule_Stone;
			break;
		}
		
		// The spawned trap passes this number on to TrapArea, which reads that item's stats and
		// chooses its effect from it.
		item.GetComponent<CapsuleItemBase>().ItemNo = this.ItemNo;
	}
	
	/// <summary>
	/// Cure is parented to the object tagged "gate" at its local origin, so the effect sits on the
	/// gate. Soul and Magic fields spawn at the main camera's x and y with z -5, centred on the
	/// current view.
	/// </summary>
	private void UseInstant() {
		GameObject item = null;
		GameObject gate = null;
		switch (this.ItemNo) {
		case 21 :
			gate = GameObject.FindWithTag("gate");
			item = BoltUtil.CreateGameObject("Cure", "Objects/capsule Item/Cure");
			item.transform.parent = gate.transform;
			item.transform.localPosition = new Vector3(0, 0, 0);
			item.GetComponent<InstantCapsuleItem>().SoundIndex = AudioClipIDs_.Capsule_Cure;
			break;
		case 22 :
			item = BoltUtil.CreateGameObject("Soul Field", "Objects/capsule Item/Golden Field", new Vector3(Camera.mainCamera.transform.position.x, Camera.mainCamera.transform.position.y, -5));
			item.GetComponent<InstantCapsuleItem>().SoundIndex = AudioClipIDs_.Capsule_Soul;
			break;
		case 23 :
			item = BoltUtil.CreateGameObject("Magic Field", "Objects/capsule Item/Magic Field", new Vector3(Camera.mainCamera.transform.position.x, Camera.mainCamera.transform.position.y, -5));
			item.GetComponent<InstantCapsuleItem>().SoundIndex = AudioClipIDs_.Capsule_Mana;
			break;
		case 56 :
			item = BoltUtil.CreateGameObject("Soul Field", "Objects/capsule Item/Golden Field", new Vector3(Camera.mainCamera.transform.position.x, Camera.mainCamera.transform.position.y, -5));
			item.GetComponent<InstantCapsuleItem>().SoundIndex = AudioClipIDs_.Capsule_Soul;
			break;
		case 57 :
			item = BoltUtil.CreateGameObject("Magic Field", "Objects/capsule Item/Magic Field", new Vector3(Camera.mainCamera.transform.position.x, Camera.mainCamera.transform.position.y, -5));
			item.GetComponent<InstantCapsuleItem>().SoundIndex = AudioClipIDs_.Capsule_Mana;
			break;
		case 63 :
			item = BoltUtil.CreateGameObject("Soul Field", "Objects/capsule Item/Golden Field", new Vector3(Camera.mainCamera.transform.position.x, Camera.mainCamera.transform.position.y, -5));
			item.GetComponent<InstantCapsuleItem>().SoundIndex = AudioClipIDs_.Capsule_Soul;
			break;
		case 64 :
			item = BoltUtil.CreateGameObject("Magic Field", "Objects/capsule Item/Magic Field", new Vector3(Camera.mainCamera.transform.position.x, Camera.mainCamera.transform.position.y, -5));
			item.GetComponent<InstantCapsuleItem>().SoundIndex = AudioClipIDs_.Capsule_Mana;
			break;
		}
		// InstantCapsuleItem.ExecuteItem uses this number to decide which heal or buff to apply.
		item.GetComponent<InstantCapsuleItem>().ItemNo = this.ItemNo;
	}
}
