using UnityEngine;
using System;
using System.Collections.Generic;

public class EquipPopup : MonoBehaviour
{
    #region Fields
    public UIRadioBtn earring;
    public UIRadioBtn necklace;
    public UIRadioBtn ring;

    public UIRadioBtn capsule1;
    public UIRadioBtn capsule2;
    public UIRadioBtn capsule3;
    public UIRadioBtn capsule4;

    public UIButton backBtn;
    public UIButton fowardBtn;

    public SpriteText scoutText;
    public SpriteText capsuleText;
    public SpriteText heroName;
    public GameObject m_scoutBtnObject;
    public Transform m_heroImageFocus;

    List<int> totalHeroList = new List<int>();

    UIRadioBtn selectedSlotBtn;

    GameObject[] equipItemImgObjs = new GameObject[3];
    GameObject[] capsuleItemImgObjs = new GameObject[4];

    GameObject[] heroImagePrefabs;
    GameObject heroImage;

    int totalHeroCount = 0;
    Dictionary<int, InventoryItem> equipSlot;

    Dictionary<int, int> heroNumberTbl = new Dictionary<int, int>();
    int currentPage = 0;
    int totalPage = 0;
    int currentHeroNum = 0;
    #endregion

    #region Property
    public UIRadioBtn SelectedSlotBtn
    {
        get { return selectedSlotBtn; }
    }

    public Dictionary<int, InventoryItem> EquipSlot
    {
        get { return equipSlot; }
    }

    public int CurrentHeroNum
    {
        get { return currentHeroNum; }
    }
    #endregion

    void OnDestroy()
    {
        if (heroImage != null) { SmartPool.Despawn(heroImage); }

        for (int i = 0; i < heroImagePrefabs.Length; i++)
        {
            heroImagePrefabs[i] = null;
        }
        heroImagePrefabs = null;

        foreach (var item in equipItemImgObjs)
        {
            Destroy(item);
        }
        equipItemImgObjs = null;

        foreach (var item in capsuleItemImgObjs)
        {
            Destroy(item);
        }
        capsuleItemImgObjs = null;

        equipSlot = null;

        heroNumberTbl.Clear();
        heroNumberTbl = null;
    }

    void Awake()
    {
        totalHeroList.Add(UnitType_.Defender);
        totalHeroList.Add(UnitType_.Witch);
        totalHeroList.Add(UnitType_.Assassin);
        totalHeroList.Add(UnitType_.Summoner);
        totalHeroCount = totalHeroList.Count;
        int myHeroCount = GameManager.instance.UnlockHeros.Count;

        heroImagePrefabs = new GameObject[totalHeroCount];

        for (int i = 0; i < totalHeroCount; i++)
        {
            heroNumberTbl.Add(i, totalHeroList[i]);
        }

        currentPage = 0;
        totalPage = myHeroCount - 1;
        heroNumberTbl.TryGetValue(currentPage, out currentHeroNum);
        equipSlot = DataManager.Instance.GetUnitData(currentHeroNum).EquipSlot;

        backBtn.AddInputDelegate(BackBtnInputDelegate);
        fowardBtn.AddInputDelegate(FowardBtnInputDelegate);
        earring.AddInputDelegate(SlotBtnInputDelegate);
        necklace.AddInputDelegate(SlotBtnInputDelegate);
        ring.AddInputDelegate(SlotBtnInputDelegate);
        capsule1.AddInputDelegate(SlotBtnInputDelegate);
        capsule2.AddInputDelegate(SlotBtnInputDelegate);
        capsule3.AddInputDelegate(SlotBtnInputDelegate);
        capsule4.AddInputDelegate(SlotBtnInputDelegate);
    }

    void Start()
    {
    }

    public void Init()
    {
        UpdateEquipSlot();
        UpdateCapsuleSlot();

        if (heroImage != null) { heroImage.transform.parent = null; SmartPool.Despawn(heroImage); }

        heroImage = SmartPool.Spawn("UI/common/CharacterImg/" + DataManager.Instance.GetUnitData(totalHeroList[currentPage]).NameEN.ToLower());

        // 영웅 스카웃상태 별 처리
        if (GameManager.instance.SearchUnlockHero(currentHeroNum))
        {
            m_scoutBtnObject.SetActiveRecursively(false);
            heroImage.renderer.material.shader = Shader.Find("tk2d/PremulVertexColor");
        }
        else
        {
            m_scoutBtnObject.SetActiveRecursively(true);
            switch (currentHeroNum)
            {
                case 17: // 레이
                    m_scoutBtnObject.GetComponent<ScoutHeroButton>().UpdateInfo(32);
                    break;
                case 20: // 리겔
                    m_scoutBtnObject.GetComponent<ScoutHeroButton>().UpdateInfo(33);
                    break;
                case 18: // 민디
                    m_scoutBtnObject.GetComponent<ScoutHeroButton>().UpdateInfo(71);
                    break;
                default:
                    break;
            }
            heroImage.renderer.material.shader = Shader.Find("Custom/GrayScale");
        }

        heroImage.transform.parent = m_heroImageFocus;
        heroImage.transform.localPosition = new Vector3(heroImage.transform.position.x, heroImage.transform.position.y, 2);

        heroName.Text = DataManager.Instance.GetUnitData(currentHeroNum).Name;
        capsuleText.Text = DataManager.Instance.GetUITextData(98).Text;
        scoutText.Text = DataManager.Instance.GetUITextData(99).Text;
    }

    public void UpdateEquipSlot()
    {
        // 기존 장착 캡슐 이미지 제거
        foreach (var item in equipItemImgObjs)
        {
            Destroy(item);
        }

        foreach (var item in equipSlot)
        {
            equipItemImgObjs[item.Key] = Instantiate(ResourceLoadManager.Instance.GetResourceObjectFromPath("UI/common/Item Icons/" + item.Value.ItemNum)) as GameObject;
            switch (item.Key)
            {
                case 0:
                    equipItemImgObjs[item.Key].transform.parent = earring.transform;
                    break;
                case 1:
                    equipItemImgObjs[item.Key].transform.parent = necklace.transform;
                    break;
                case 2:
                    equipItemImgObjs[item.Key].transform.parent = ring.transform;
                    break;
            }

            // 캡슐 이미지 위치 조정
            equipItemImgObjs[item.Key].transform.localPosition = new Vector3(0, 0, -2);
        }
    }

    public void UpdateCapsuleSlot()
    {
        // 기존 인벤토리 캡슐 이미지 제거
        foreach (var item in capsuleItemImgObjs)
        {
            Destroy(item);
        }

        capsule1.transform.FindChild("Text").GetComponent<SpriteText>().Text = string.Empty;
        capsule2.transform.FindChild("Text").GetComponent<SpriteText>().Text = string.Empty;
        capsule3.transform.FindChild("Text").GetComponent<SpriteText>().Text = string.Empty;
        capsule4.transform.FindChild("Text").GetComponent<SpriteText>().Text = string.Empty;

        int i = 0;
        foreach (var item in GameManager.instance.CapsuleInventory)
        {
            capsuleItemImgObjs[i] = Instantiate(Resources.Load("UI/common/Item Icons/" + item.ItemNum)) as GameObject;

            SpriteText text = null;
            switch (i)
            {
                case 0:
                    text = capsule1.transform.FindChild("Text").GetComponent<SpriteText>();
                    capsuleItemImgObjs[i].transform.parent = capsule1.transform;
                    break;
                case 1:
                    text = capsule2.transform.FindChild("Text").GetComponent<SpriteText>();
                    capsuleItemImgObjs[i].transform.parent = capsule2.transform;
                    break;
                case 2:
                    text = capsule3.transform.FindChild("Text").GetComponent<SpriteText>();
                    capsuleItemImgObjs[i].transform.parent = capsule3.transform;
                    break;
                case 3:
                    text = capsule4.transform.FindChild("Text").GetComponent<SpriteText>();
                    capsuleItemImgObjs[i].transform.parent = capsule4.transform;
                    break;
            }
            text.Text = Convert.ToString(item.Qty);
            // 캡슐 이미지 위치 조정
            capsuleItemImgObjs[i].transform.localPosition = new Vector3(0, 0, -2);
            i++;
        }
    }

    public void ShowItemInfoPopup(InventoryItem item, int mode)
    {
        GameObject itemInfoPopupObj = Instantiate(Resources.Load("UI/Shop/Item Info Popup@Equip")) as GameObject;
        itemInfoPopupObj.GetComponent<ItemInfoPopupEquip>().UpdateItemInfo(item, mode);
    }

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
            InventoryItem itemObj = null;

            if (ptr.targetObj == earring)
            {
                selectedSlotBtn = earring;

                equipSlot.TryGetValue(0, out itemObj);
                if (itemObj != null)
                {
                    ShowItemInfoPopup(itemObj, 0);
                }
            }
            else if (ptr.targetObj == necklace)
            {
                selectedSlotBtn = necklace;

                equipSlot.TryGetValue(1, out itemObj);
                if (itemObj != null)
                {
                    ShowItemInfoPopup(itemObj, 0);
                }
            }
            else if (ptr.targetObj == ring)
            {
                selectedSlotBtn = ring;

                equipSlot.TryGetValue(2, out itemObj);
                if (itemObj != null)
                {
                    ShowItemInfoPopup(itemObj, 0);
                }
            }
            else if (ptr.targetObj == capsule1)
            {
                selectedSlotBtn = capsule1;

                if (GameManager.instance.CapsuleInventory.Count > 0)
                {
                    itemObj = GameManager.instance.CapsuleInventory[0];
                }
                if (itemObj != null)
                {
                    ShowItemInfoPopup(itemObj, 0);
                }
            }
            else if (ptr.targetObj == capsule2)
            {
                selectedSlotBtn = capsule2;

                if (GameManager.instance.CapsuleInventory.Count > 1)
                {
                    itemObj = GameManager.instance.CapsuleInventory[1];
                }
                if (itemObj != null)
                {
                    ShowItemInfoPopup(itemObj, 0);
                }
            }
            else if (ptr.targetObj == capsule3)
            {
                selectedSlotBtn = capsule3;

                if (GameManager.instance.CapsuleInventory.Count > 2)
                {
                    itemObj = GameManager.instance.CapsuleInventory[2];
                }
                if (itemObj != null)
                {
                    ShowItemInfoPopup(itemObj, 0);
                }
            }
            else if (ptr.targetObj == capsule4)
            {
                selectedSlotBtn = capsule4;

                if (GameManager.instance.CapsuleInventory.Count > 3)
                {
                    itemObj = GameManager.instance.CapsuleInventory[3];
                }
                if (itemObj != null)
                {
                    ShowItemInfoPopup(itemObj, 0);
                }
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
            if (currentPage == 0)
            {
                currentPage = totalHeroCount - 1;
            }
            else
            {
                currentPage--;
            }

            heroNumberTbl.TryGetValue(currentPage, out currentHeroNum);
            equipSlot = DataManager.Instance.GetUnitData(currentHeroNum).EquipSlot;

            UpdateEquipSlot();
            UpdateCapsuleSlot();

            Init();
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
            if (currentPage == (totalHeroCount - 1))
            {
                currentPage = 0;
            }
            else
            {
                currentPage++;
            }

            heroNumberTbl.TryGetValue(currentPage, out currentHeroNum);
            equipSlot = DataManager.Instance.GetUnitData(currentHeroNum).EquipSlot;

            UpdateEquipSlot();
            UpdateCapsuleSlot();

            Init();
        }
    }
    #endregion
}
