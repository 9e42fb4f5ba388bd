/*
 * Shows one item of the equipment page and moves it on a tap. UpdateItemInfo must run first: it
 * keeps the InventoryItem, fills the icon and texts, and picks the buttons by mode. Equip and
 * release move that same object between GameManager's ItemInventory, CapsuleInventory and the
 * EquipSlot dictionary of EquipPopup's current hero. Apply then redraws the views, saves and
 * destroys the popup.
 */
using UnityEngine;
using System;

/// <summary>
/// Item info of the equipment page. Mode 1 shows a bag item with an equip button (rings,
/// necklaces and earrings go to the shown hero's slot of their type, swapping out the one there;
/// capsules go to the capsule slots); mode 0 shows an equipped item with a release button that
/// puts it back in the bag.
/// </summary>
public class ItemInfoPopupEquip : MonoBehaviour
{
	public SpriteText	itemName;
	public SpriteText	itemDescription;
	public SpriteText	itemText;
	public UIButton		equipBtn, releaseBtn, closeBtn;

	private GameObject		itemIconObj;
	private InventoryItem	currentItem;

	void Awake()
	{
		equipBtn.AddInputDelegate(EquipBtnInputDelegate);
		releaseBtn.AddInputDelegate(ReleaseBtnInputDelegate);
		closeBtn.AddInputDelegate(CloseBtnInputDelegate);
	}

	public void UpdateItemInfo(InventoryItem item, int mode)
	{
		currentItem = item;
		ItemData itemData = DataManager.Instance.GetItemData(item.ItemNum);

		itemIconObj = Instantiate(Resources.Load("UI/common/Item Icons/" + item.ItemNum)) as GameObject;
		itemIconObj.transform.parent = transform.FindChild("Item Icon Frame");
		itemIconObj.transform.localPosition = new Vector3(0, 0, -1);

		itemName.Text = itemData.Name;
		itemDescription.Text = itemData.Description;
		if (item.UpgradeRank > 0)
		{
			float[] values = itemData.GetLevelData(item.UpgradeRank).OptionValues;
			// 효과시간만 있는 아이템은 두번째 값을 표시.
			if (values.Length == 2 && itemData.OptionTypes[0] == ItemOptionType_.EnchantTargetSkill)
				values = new float[] { values[1] };
			// ConvertAll boxes the floats into an object array, so string.Format takes each value
			// as its own argument for {0} and {1} rather than the float array as one.
			itemDescription.Text = string.Format(itemData.Description, Array.ConvertAll(values, v => (object)v));
			// A rank wins over a quantity: rank 3 shows "+3", an unranked stack of 5 shows "5",
			// and a single piece shows nothing.
			itemText.Text = "+" + Convert.ToString(item.UpgradeRank);
		}
		else if (item.Qty > 1)
		{
			itemText.Text = Convert.ToString(item.Qty);
		}
		else
		{
			itemText.Text = string.Empty;
		}

		// Equip appears only in mode 1, and only for types not above Capsule in ItemType_ order.
		equipBtn.Hide(mode != 1 || item.ItemType > ItemType_.Capsule);
		releaseBtn.Hide(mode != 0);
	}

	private void EquipBtnInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// A tap made with more than one finger is ignored.
			if (Input.touchCount > 1)
				return;

			GameManager gameManager = GameManager.instance;
			if (currentItem.ItemType == ItemType_.Capsule)
			{
				// Capsules stack by item number: a match adds this quantity to that slot.
				// Otherwise a new slot is used while fewer than 4 exist; with 4 other capsules the
				// tap does nothing and the popup stays open.
				int slot = gameManager.CapsuleInventory.FindIndex(held => held.ItemNum == currentItem.ItemNum);
				if (slot >= 0)
					gameManager.CapsuleInventory[slot].Qty += currentItem.Qty;
				else if (gameManager.CapsuleInventory.Count < 4)
					gameManager.CapsuleInventory.Add(currentItem);
				else
					return;
				gameManager.ItemInventory.Remove(currentItem);
			}
			else
			{
				// 귀걸이 0, 목걸이 1, 반지 2 슬롯
				int slot = ItemType_.Earring - currentItem.ItemType;
				UnitData hero = DataManager.Instance.GetUnitData(GetEquipPopup().CurrentHeroNum);
				// The bag entry goes first, then any piece already in that slot goes back to the
				// bag and is replaced.
				gameManager.ItemInventory.Remove(currentItem);
				InventoryItem equipped;
				if (hero.EquipSlot.TryGetValue(slot, out equipped))
					gameManager.AddInventoryItem(equipped);
				hero.EquipSlot[slot] = currentItem;
			}
			Apply(0);
		}
	}

	private void ReleaseBtnInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
				return;

			// The item is added to the bag before its slot is cleared, so when the bag refuses it
			// (a negative slot) the notice shows and the item stays equipped.
			int slotNum = GameManager.instance.AddInventoryItem(currentItem);
			if (slotNum < 0)
			{
				GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(42).Text);
				return;
			}
			if (currentItem.ItemType == ItemType_.Capsule)
				GameManager.instance.CapsuleInventory.Remove(currentItem);
			else
				DataManager.Instance.GetUnitData(GetEquipPopup().CurrentHeroNum).EquipSlot.Remove(ItemType_.Earring - currentItem.ItemType);
			Apply(slotNum);
		}
	}

	private void CloseBtnInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
				return;

			Destroy(gameObject);
		}
	}

	private EquipPopup GetEquipPopup()
	{
		return GameObject.Find("EquipPopup").GetComponent<EquipPopup>();
	}

	// 장비, 캡슐, 가방 갱신 후 저장하고 닫는다.
	private void Apply(int slotNum)
	{
		GetEquipPopup().UpdateEquipSlot();
		GetEquipPopup().UpdateCapsuleSlot();
		GameObject.Find("Inventory").GetComponent<Inventory>().UpdateInventory(slotNum);
		DataManager.Instance.SaveGameData();
		Destroy(gameObject);
	}
}
