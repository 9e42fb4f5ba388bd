using UnityEngine;
using System;
using System.Collections.Generic;

public class Inventory : MonoBehaviour
{
    #region Fields
    public UIScrollList itemScrollList;
    public UIButton backBtn;
    public UIButton fowardBtn;

    List<InventoryItem> inventoryItemList;

    List<UIRadioBtn> itemBtnList = new List<UIRadioBtn>();
    GameObject[] inventoryItemIcons = new GameObject[Constants.MaxInventoryLimit];

    int itemPerPage;
    int itemTotalCount;
    int currentPageNum;
    int selectedSlotNum;
    int itemListTotalPage;

    SpriteText ssen;
    SpriteText gold;
    #endregion

    #region Property
    public int SelectedSlotNum
    {
        get { return selectedSlotNum; }
    }

    public int MaxItemCount
    {
        get { return itemTotalCount; }
    }

    public List<UIRadioBtn> ItemBtnList
    {
        get { return itemBtnList; }
    }
    #endregion

    void OnDestroy()
    {
        inventoryItemList = null;
        foreach (var item in itemBtnList)
        {
            Destroy(item);
        }
        itemBtnList.Clear();
        itemBtnList = null;

        foreach (var item in inventoryItemIcons)
        {
            Destroy(item);
        }
        inventoryItemIcons = null;
    }

    // Use this for initialization
    void Start()
    {
        ssen = GameObject.Find("Inventory").transform.FindChild("Carry Money").FindChild("SSEN").GetComponent<SpriteText>();
        gold = GameObject.Find("Inventory").transform.FindChild("Carry Money").FindChild("GOLD").GetComponent<SpriteText>();

        Init();

        itemScrollList.AddItemSnappedDelegate(SnappedDelegate);
        backBtn.AddInputDelegate(BackBtnInputDelegate);
        fowardBtn.AddInputDelegate(FowardBtnInputDelegate);

        for (int i = 0; i < itemListTotalPage; i++)
        {
            itemScrollList.CreateItem(Resources.Load("UI/Shop/Item Slots@Inventory") as GameObject);

            for (int j = 0; j < itemPerPage; j++)
            {
                itemBtnList.Add(itemScrollList.GetItem(i).transform.FindChild(Convert.ToString(j)).GetComponent<UIRadioBtn>());
            }
        }
        UpdateInventory(0);
    }

    void Init()
    {
        itemPerPage = 8;
        itemTotalCount = Constants.MaxInventoryLimit;
        itemListTotalPage = itemTotalCount / itemPerPage;

        inventoryItemList = GameManager.instance.ItemInventory;
    }

    GameObject GetCurrentShowPopup()
    {
        return GameObject.Find("Select Menu").GetComponent<ShopMenu>().CurrentShowPopup;
    }

    void Update()
    {
#if UNITY_EDITOR
        if (Input.GetMouseButtonUp(0))
        {
            itemScrollList.ScrollToItem(currentPageNum, 0f);
        }
#endif
    }

    #region Menu methods
    public void UpdateInventory(int slotNum)
    {
		ssen.Text = string.Format("{0:#,0}", GameManager.instance.TotalSSEN);
        gold.Text = string.Format("{0:#,0}", GameManager.instance.TotalGold);
        
        int count = 0;
        GameObject itemObj = null;

        for (int i = 0; i < itemListTotalPage; i++)
        {
            for (int j = 0; j < itemPerPage; j++)
            {
                if (inventoryItemIcons[count] != null)
                {
                    itemScrollList.GetItem(i).transform.GetComponent<UIListItemContainer>().RemoveChild(inventoryItemIcons[count]);
                    Destroy(inventoryItemIcons[count]);
                }

                // 템 있으면 불러오고
                if (inventoryItemList.Count > count)
                {
                    itemObj = Instantiate(Resources.Load("UI/common/Item Icons/" + inventoryItemList[count].ItemNum)) as GameObject;

                    inventoryItemIcons[count] = itemObj;

                    itemScrollList.GetItem(i).transform.GetComponent<UIListItemContainer>().AddChild(itemObj);
                    itemObj.transform.parent = itemScrollList.GetItem(i).transform.FindChild(Convert.ToString(j));
                    itemObj.transform.localPosition = new Vector3(0, 0, -1);
                    SpriteText slotText = itemScrollList.GetItem(i).transform.FindChild(Convert.ToString(j)).FindChild("Text").GetComponent<SpriteText>();

                    if (inventoryItemList[count].UpgradeRank > 0)
                    {
                        slotText.Text = "+" + Convert.ToString(inventoryItemList[count].UpgradeRank);
                    }
                    else if (inventoryItemList[count].Qty > 1)
                    {
                        slotText.Text = Convert.ToString(inventoryItemList[count].Qty);
                    }
                    else
                    {
                        slotText.Text = string.Empty;
                    }
                    itemScrollList.GetItem(i).transform.FindChild(Convert.ToString(j)).GetComponent<UIRadioBtn>().controlIsEnabled = true;
                    if (i != currentPageNum)
                    {
                        itemScrollList.GetItem(i).gameObject.SetActiveRecursively(false);
                    }
                }
                else
                {
                    itemScrollList.GetItem(i).transform.FindChild(Convert.ToString(j)).FindChild("Text").GetComponent<SpriteText>().Text = string.Empty;
                    itemScrollList.GetItem(i).transform.FindChild(Convert.ToString(j)).GetComponent<UIRadioBtn>().controlIsEnabled = false;
                }
                itemScrollList.GetItem(i).transform.FindChild(Convert.ToString(j)).GetComponent<UIRadioBtn>().SetInputDelegate(SlotBtnInputDelegate);
                count++;
            }
        }
        
        itemScrollList.ScrollToItem(currentPageNum, 0f);
        PageSort(slotNum);
    }

    void PageSort(int slotNum)
    {
        GameObject shopPopup = GameObject.Find("ShopPopup");

        if (shopPopup != null)
        {
            shopPopup.GetComponent<ShopPopup>();
            itemScrollList.ScrollToItem(slotNum / itemPerPage, 0f);
            if (!itemBtnList[selectedSlotNum].controlIsEnabled && inventoryItemList.Count > 0)
            {
                itemBtnList[slotNum].Value = true;
            }
        }
    }
    #endregion
    #region Delegate
    void SnappedDelegate(IUIListObject item)
    {
        currentPageNum = item.Index;
    }
    #endregion
    #region Event
    void SlotBtnInputDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
#if UNITY_ANDROID
            if (Input.touchCount > 1)
            {
                return;
            }
#endif
            selectedSlotNum = currentPageNum * itemPerPage + Convert.ToInt32(ptr.targetObj.name);
            if (GetCurrentShowPopup().name.Equals("ShopPopup"))
            {
                GetCurrentShowPopup().GetComponent<ShopPopup>().ShowItemInfoPopup(inventoryItemList[selectedSlotNum]);
            }
            else
            {
                GetCurrentShowPopup().GetComponent<EquipPopup>().ShowItemInfoPopup(inventoryItemList[selectedSlotNum], 1);
            }
        }
    }

    void BackBtnInputDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
#if UNITY_ANDROID
            if (Input.touchCount > 1)
            {
                return;
            }
#endif

            if (currentPageNum > 0)
            {
                itemScrollList.ScrollToItem(currentPageNum - 1, 0.5f);
            }
        }
    }

    void FowardBtnInputDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
#if UNITY_ANDROID
            if (Input.touchCount > 1)
            {
                return;
            }
#endif

            if (currentPageNum < itemListTotalPage - 1)
            {
                itemScrollList.ScrollToItem(currentPageNum + 1, 0.5f);
            }
        }
    }
#endregion
}
