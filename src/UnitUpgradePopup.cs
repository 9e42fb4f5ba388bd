/*
 * Drives a unit upgrade screen that pages through three groups of five unit types, shows their
 * upgrade, discount and two skill levels, and lets the player raise the selected one. Start loads
 * the SD unit, icon and illustration resources and wires the buttons. The first Update then calls
 * Init, which fills the page data, rebuilds icons and SD units and refreshes the labels. The four
 * radio buttons decide which track applyChangeValueDescription describes and which track GetPrice,
 * GetLevel and the level-up paths act on. Raising a level goes through LevelUpGlobal, or, when
 * GameManager reports Chinese, through a popup offering gold or a cash purchase; each successful
 * path ends with applyChangeValue so the cached current levels follow DataManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UnitUpgradePopup : MonoBehaviour
{
	public SpriteText className;
	// Button Click handels
	public UIRadioBtn upgradeBtn;
	/// <summary>
	/// Name and Lv labels inside each radio button, looked up in Start under the button's Text
	/// child.
	/// </summary>
	private SpriteText upgradeBtnName;
	private SpriteText upgradeLevel;
	
	public UIRadioBtn PriceBtn;
	private SpriteText PriceBtnName;
	private SpriteText PriceLevel;
	
	public UIRadioBtn skill1Btn;
	private SpriteText Skill1Name;
	private SpriteText Skill1Level;
	
	public UIRadioBtn  skill2Btn;
	private SpriteText Skill2Name;
	private SpriteText Skill2Level;
	
	/// <summary>
	/// Only one of these two stays active, chosen by ChangeLanguageButton; both call
	/// LevelUpBtnPressed.
	/// </summary>
	public UIButton	englishLevelUpButton;
	public UIButton chineseLevelUpButton;
	
	public SpriteText upgradeName;
	public SpriteText upgradeDescription;
	public SpriteText upgradePrice;
	/// <summary>
	/// Shown only when GameManager reports Chinese; holds the cash price next to the gold price.
	/// </summary>
	public SpriteText cashPrice;
	
	public UIButton backBtn;
	public UIButton fowardBtn;
	
	/// <summary>
	/// Parents for the SD unit figures: the first three units of a page go under
	/// normalUnitTransform, the last two under specialUnitTransform.
	/// </summary>
	public Transform	normalUnitTransform;
	public Transform	specialUnitTransform;
	
	
	/// <summary>
	/// Resource paths for the large illustration, indexed by the number passed to UpdateUnitIllust;
	/// Init uses 0, 1 and 2 for its three pages.
	/// </summary>
	private string[] unitIllustPrefabs = new string[15];
	private GameObject unitIllust;
	
	/// <summary>
	/// Prefabs loaded in Start keyed by unit type, and the instances built from them for the
	/// current page under the same keys; Dictionary.Add throws on a duplicate key, so instances
	/// must be removed before a page is rebuilt.
	/// </summary>
	private Dictionary<int, GameObject> sdUnitPrefabs = new Dictionary<int, GameObject>();
	private Dictionary<int, GameObject> sdUnits = new Dictionary<int, GameObject>();
	
	/// <summary>
	/// Icon prefabs keyed by skill number (plus keys 1 and 2), and the spawned icons keyed by the
	/// same number.
	/// </summary>
	private Dictionary<int, GameObject> iconPrefabs = new Dictionary<int, GameObject>();
	private Dictionary<int, GameObject> icons = new Dictionary<int, GameObject>();
	
	/// <summary>
	/// Current page, kept in the range 1 to 3 by the back and forward handlers.
	/// </summary>
	private int pageNum;
	
	/// <summary>
	/// Unit type ids of the current page. The index decides placement in CreateSDUnits, and index 0
	/// is the unit whose data supplies the class name and several levels.
	/// </summary>
	private int[] unitNumbers = new int[5];
	private int upgradeNum;
	/// <summary>
	/// Init replaces these with a reference to unitNumbers itself, so after the first Init all
	/// three names point to one array and not to copies.
	/// </summary>
	private int[] upgradeTargetUnits = new int[5];
	private int[] discountTargetUnits = new int[5];
	private int skill1Num;
	/// <summary>
	/// Filled element by element in Init with the two units each skill applies to.
	/// </summary>
	private int[] skill1TargetUnits = new int[2];
	private int skill2Num;
	private int[] skill2TargetUnits = new int[2];
	
	/// <summary>
	/// Levels cached from the first unit of each target set by applyChangeValue; descriptions and
	/// GetPrice read these, not DataManager, so they lag any level change until applyChangeValue
	/// runs again.
	/// </summary>
	private int currentUpgradeLevel;
	private int currentDiscountLevel;
	private int currentSkill1Level;
	private int currentSkill2Level;
	
	/// <summary>
	/// Currency labels under the Carry Money object, found in Awake and refreshed on each Init and
	/// each description update.
	/// </summary>
	private SpriteText ssen;
	private SpriteText gold;
	
	/// <summary>
	/// Returns the illustration to SmartPool, destroys the SD unit and icon instances and drops
	/// references; the loaded prefabs are only removed from their dictionaries, not destroyed.
	/// </summary>
	void OnDestroy()
	{	
		upgradeLevel = null;
		PriceLevel = null;
		Skill1Name = null;
		Skill1Level = null;
		Skill2Name = null;
		Skill2Level = null;
		
		unitIllustPrefabs = null;
		
		if(unitIllust != null)
		{
			SmartPool.Despawn (unitIllust);
		}
		
		sdUnitPrefabs.Clear();
		sdUnitPrefabs = null;
		
		foreach(KeyValuePair<int, GameObject> item in sdUnits)
			GameObject.Destroy (item.Value);
					
		sdUnits.Clear();
		sdUnits = null;
		
		iconPrefabs.Clear();
		iconPrefabs = null;
		
		foreach(KeyValuePair<int, GameObject> item in icons)
			GameObject.Destroy (item.Value);
					
		icons.Clear();
		icons = null;
		
		upgradeTargetUnits = null;
		discountTargetUnits = null;
		skill1TargetUnits = null;
		skill2TargetUnits = null;
		
		ssen = null;
		gold = null;
	}
	
	/// <summary>
	/// Returns null for a key with no instance, because TryGetValue leaves the out value at its
	/// default.
	/// </summary>
	private GameObject GetSDUnit(int key)
	{
		GameObject obj;
		sdUnits.TryGetValue(key, out obj);
		
		return obj;
	}
	
	/// <summary>
	/// Same lookup for the icon instances; null when the key is absent.
	/// </summary>
	private GameObject GetIcon(int key)
	{
		GameObject obj;
		icons.TryGetValue(key, out obj);
		
		return obj;
	}
			
	/// <summary>
	/// Destroys every SD unit instance and empties the dictionary so CreateSDUnits can add the same
	/// keys again without Add throwing.
	/// </summary>
	private void RemoveSDUnits()
	{
		foreach(KeyValuePair<int, GameObject> item in sdUnits)
		{				
			Destroy(item.Value.gameObject);
		}
	
		sdUnits.Clear();
	}
	
	private void RemoveIcons()
	{
		foreach(KeyValuePair<int, GameObject> item in icons)
		{				
			Destroy(item.Value.gameObject);
		}
	
		icons.Clear();
	}
	
	/// <summary>
	/// The key must be present: GetIcon returns null for a missing key and the gameObject access
	/// would then throw.
	/// </summary>
	private void RemoveIcon(int key)
	{		
		Destroy (GetIcon(key).gameObject);
		icons.Remove(key);	
	}
	
	/// <summary>
	/// Puts one icon on each skill button, keyed by its skill number; the two numbers differ on
	/// every page (5/7, 9/8, 7/6), so the two Add calls never clash.
	/// </summary>
	private void CreateIcons()
	{
		CreateIcon (skill1Num, skill1Num, skill1Btn.transform);
		CreateIcon (skill2Num, skill2Num, skill2Btn.transform);
	}
	
	/// <summary>
	/// prefabNum must be a key loaded into iconPrefabs in Start. The copy is parented to the target
	/// button and placed at its origin with z of -1.
	/// </summary>
	private void CreateIcon(int prefabNum, int iconNum, Transform target)
	{			
		GameObject iconObj = null;
		
		iconPrefabs.TryGetValue (prefabNum, out iconObj);
		
		icons.Add(iconNum, GameObject.Instantiate (iconObj) as GameObject);
		GetIcon (iconNum).transform.parent = target;
		GetIcon (iconNum).transform.localPosition = new Vector3(0f, 0f, -1f);
	}
	
	/// <summary>
	/// Instantiates one SD figure per page unit. Indices 0 to 2 stack at y 100, 0 and -100 under
	/// normalUnitTransform, indices 3 and 4 at y 100 and 0 under specialUnitTransform. Only the
	/// last unit of each column, index 2 and 4, is checked for unlock: a locked one shows its
	/// button, a grayscale shader and scout text, an unlocked one hides the button and uses the
	/// tk2d shader.
	/// </summary>
	private void CreateSDUnits()
	{
		GameObject sdUnitObj = null;
		
		for(int i = 0; i < unitNumbers.Length; i++)
		{
			// Every page unit must be a key in sdUnitPrefabs; a miss leaves sdUnitObj null for
			// this pass.
			sdUnitPrefabs.TryGetValue (unitNumbers[i], out sdUnitObj);
			sdUnits.Add(unitNumbers[i], GameObject.Instantiate (sdUnitObj) as GameObject);
			
			if(i < 3)
			{
				GetSDUnit (unitNumbers[i]).transform.parent = normalUnitTransform;
				
				if(i == 0)
				{
					GetSDUnit (unitNumbers[i]).transform.localPosition = new Vector3(0f, 100f, 0f);
				}
				else if(i == 1)
				{
					GetSDUnit (unitNumbers[i]).transform.localPosition = new Vector3(0f, 0f, 0f);
				}
				else if(i == 2)
				{
					GetSDUnit (unitNumbers[i]).transform.localPosition = new Vector3(0f, -100f, 0f);
					
					if(!GameManager.instance.SearchUnlockUnit(unitNumbers[i]))
					{								
						GetSDUnit (unitNumbers[i]).transform.FindChild ("button").gameObject.SetActiveRecursively(true);
						
						// The text type handed to ScoutUnitButton depends on the unit number; a
						// number with no case keeps 0.
						int textType = 0;
						
						switch(unitNumbers[i])
						{
						case 5: textType = 65;
							break;
						case 10: textType = 67;
							break;
						case 15: textType = 69;
							break;
						}
						
						GetSDUnit (unitNumbers[i]).GetComponent<ScoutUnitButton>().UpdateInfo(textType);
									
						GetSDUnit (unitNumbers[i]).renderer.material.shader = Shader.Find ("Custom/GrayScale");
						SetButtonText (unitNumbers[i], UITextType.Scout);						
					}
					else
					{
						GetSDUnit (unitNumbers[i]).transform.FindChild ("button").gameObject.SetActiveRecursively(false);
						GetSDUnit (unitNumbers[i]).renderer.material.shader = Shader.Find ("tk2d/PremulVertexColor");
					}
				}
			}
			else
			{
				GetSDUnit (unitNumbers[i]).transform.parent = specialUnitTransform;
				
				if(i == 3)
				{
					GetSDUnit (unitNumbers[i]).transform.localPosition = new Vector3(0f, 100f, 0f);
				}
				else if(i == 4)
				{
					GetSDUnit (unitNumbers[i]).transform.localPosition = new Vector3(0f, 0f, 0f);
										
					if(!GameManager.instance.SearchUnlockUnit(unitNumbers[i]))
					{	
						GetSDUnit (unitNumbers[i]).transform.FindChild ("button").gameObject.SetActiveRecursively(true);

						// Same rule as the first column, with its own three unit numbers; no match
						// keeps 0.
						int textType = 0;
						
						switch(unitNumbers[i])
						{
						case 3: textType = 66;
							break;
						case 8: textType = 68;
							break;
						case 13: textType = 70;
							break;
						}
						
						GetSDUnit (unitNumbers[i]).GetComponent<ScoutUnitButton>().UpdateInfo(textType);
						
						GetSDUnit (unitNumbers[i]).renderer.material.shader = Shader.Find ("Custom/GrayScale");
						SetButtonText (unitNumbers[i], UITextType.Scout);						
					}
					else
					{
						GetSDUnit (unitNumbers[i]).transform.FindChild ("button").gameObject.SetActiveRecursively(false);
						GetSDUnit (unitNumbers[i]).renderer.material.shader = Shader.Find ("tk2d/PremulVertexColor");
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Writes a UI text entry into the SD unit's button/text label; the unit must already be in
	/// sdUnits.
	/// </summary>
	private void SetButtonText(int unitNo, int textType)
	{
		GetSDUnit (unitNo).transform.FindChild ("button").FindChild ("text").GetComponent<SpriteText>().Text = DataManager.Instance.GetUITextData (textType).Text;
	}
	
	/// <summary>
	/// The scene must hold an object named Carry Money with SSEN and GOLD children; GameObject.Find
	/// returns null otherwise and the chained calls throw.
	/// </summary>
	void Awake()
	{
		ssen = GameObject.Find ("Carry Money").transform.FindChild ("SSEN").GetComponent<SpriteText>();
		gold = GameObject.Find ("Carry Money").transform.FindChild ("GOLD").GetComponent<SpriteText>();
	}
	
	// Use this for initialization
	void Start ()
	{
		// Start only prepares lookups, resources and delegates; page content is built by Init on
		// the first Update, so Init runs with these dictionaries already filled.
		pageNum = 1;
		
		// Each radio button must have Text/Name and Text/Lv children with SpriteText components.
		upgradeBtnName = upgradeBtn.transform.FindChild ("Text").FindChild ("Name").GetComponent<SpriteText>();
		upgradeLevel = upgradeBtn.transform.FindChild ("Text").FindChild ("Lv").GetComponent<SpriteText>();
		PriceBtnName = PriceBtn.transform.FindChild ("Text").FindChild ("Name").GetComponent<SpriteText>();
		PriceLevel = PriceBtn.transform.FindChild ("Text").FindChild ("Lv").GetComponent<SpriteText>();
		Skill1Name = skill1Btn.transform.FindChild ("Text").FindChild ("Name").GetComponent<SpriteText>();
		Skill1Level = skill1Btn.transform.FindChild ("Text").FindChild ("Lv").GetComponent<SpriteText>();
		Skill2Name = skill2Btn.transform.FindChild ("Text").FindChild ("Name").GetComponent<SpriteText>();
		Skill2Level = skill2Btn.transform.FindChild ("Text").FindChild ("Lv").GetComponent<SpriteText>();
				
		// Keys are UnitType_ ids and must cover every id Init places in unitNumbers, since
		// CreateSDUnits looks each one up.
		sdUnitPrefabs.Add (UnitType_.Archer, Resources.Load ("UI/Upgrade/SD Units/archer") as GameObject);
		sdUnitPrefabs.Add (UnitType_.DualShooter, Resources.Load ("UI/Upgrade/SD Units/dualshooter") as GameObject);
		sdUnitPrefabs.Add (UnitType_.LanceMaster, Resources.Load ("UI/Upgrade/SD Units/lancemaster") as GameObject);
		sdUnitPrefabs.Add (UnitType_.Lancer, Resources.Load ("UI/Upgrade/SD Units/lancer") as GameObject);
		sdUnitPrefabs.Add (UnitType_.Mage, Resources.Load ("UI/Upgrade/SD Units/mage") as GameObject);
		sdUnitPrefabs.Add (UnitType_.Magician, Resources.Load ("UI/Upgrade/SD Units/magician") as GameObject);
		sdUnitPrefabs.Add (UnitType_.Marker, Resources.Load ("UI/Upgrade/SD Units/marker") as GameObject);
		sdUnitPrefabs.Add (UnitType_.Sage, Resources.Load ("UI/Upgrade/SD Units/sage") as GameObject);
		sdUnitPrefabs.Add (UnitType_.Sniper, Resources.Load ("UI/Upgrade/SD Units/sniper") as GameObject);
		sdUnitPrefabs.Add (UnitType_.Soldier, Resources.Load ("UI/Upgrade/SD Units/soldier") as GameObject);
		sdUnitPrefabs.Add (UnitType_.Sorcerer, Resources.Load ("UI/Upgrade/SD Units/sorcerer") as GameObject);
		sdUnitPrefabs.Add (UnitType_.SwordMaster, Resources.Load ("UI/Upgrade/SD Units/swordmaster") as GameObject);
		sdUnitPrefabs.Add (UnitType_.Warroir, Resources.Load ("UI/Upgrade/SD Units/warrior") as GameObject);
		sdUnitPrefabs.Add (UnitType_.WildShooter, Resources.Load ("UI/Upgrade/SD Units/wildShooter") as GameObject);
		sdUnitPrefabs.Add (UnitType_.Wizard, Resources.Load ("UI/Upgrade/SD Units/wizard") as GameObject);
		
		// The order of these entries is the index UpdateUnitIllust takes.
		unitIllustPrefabs[0] = "UI/common/CharacterImg/soldier";
		unitIllustPrefabs[1] = "UI/common/CharacterImg/archer";
		unitIllustPrefabs[2] = "UI/common/CharacterImg/mage";
		unitIllustPrefabs[3] = "UI/common/CharacterImg/warrior";
		unitIllustPrefabs[4] = "UI/common/CharacterImg/swordmaster";
		unitIllustPrefabs[5] = "UI/common/CharacterImg/lancer";
		unitIllustPrefabs[6] = "UI/common/CharacterImg/lancemaster";
		unitIllustPrefabs[7] = "UI/common/CharacterImg/dualshooter";
		unitIllustPrefabs[8] = "UI/common/CharacterImg/wildshooter";
		unitIllustPrefabs[9] = "UI/common/CharacterImg/marker";
		unitIllustPrefabs[10] = "UI/common/CharacterImg/sniper";
		unitIllustPrefabs[11] = "UI/common/CharacterImg/magician";
		unitIllustPrefabs[12] = "UI/common/CharacterImg/sorcerer";
		unitIllustPrefabs[13] = "UI/common/CharacterImg/wizard";
		unitIllustPrefabs[14] = "UI/common/CharacterImg/sage";
		
		// Keys are the skill numbers Init assigns to skill1Num and skill2Num, plus 1 and 2.
		iconPrefabs.Add(1, Resources.Load ("UI/Upgrade/Upgrade Icons/Upgrade") as GameObject);
		iconPrefabs.Add(2, Resources.Load ("UI/Upgrade/Upgrade Icons/DC") as GameObject);
		iconPrefabs.Add(5, Resources.Load ("UI/Upgrade/Upgrade Icons/Stun") as GameObject);
		iconPrefabs.Add(6, Resources.Load ("UI/Upgrade/Upgrade Icons/Slow") as GameObject);
		iconPrefabs.Add(7, Resources.Load ("UI/Upgrade/Upgrade Icons/Splash") as GameObject);
		iconPrefabs.Add(8, Resources.Load ("UI/Upgrade/Upgrade Icons/Poison") as GameObject);
		iconPrefabs.Add(9, Resources.Load ("UI/Upgrade/Upgrade Icons/Critical") as GameObject);
		
		// Button Click
		upgradeBtn.AddValueChangedDelegate(UpgradeBtnValueChange);
		// All four radio buttons share one handler, which refreshes the labels for whichever is
		// selected.
		PriceBtn.AddValueChangedDelegate(UpgradeBtnValueChange);
		skill1Btn.AddValueChangedDelegate(UpgradeBtnValueChange);
		skill2Btn.AddValueChangedDelegate(UpgradeBtnValueChange);
		englishLevelUpButton.AddInputDelegate(LevelUpBtnPressed);
		chineseLevelUpButton.AddInputDelegate(LevelUpBtnPressed);
		
		// Hides the level-up button that does not match the language, leaving the other one
		// active.
		ChangeLanguageButton();
		
		backBtn.AddInputDelegate(BackBtnPressed);
		fowardBtn.AddInputDelegate(FowardBtnPressed);
	}
	
	private void ChangeLanguageButton()
	{
		if(GameManager.instance.isEnglish())
		{
			chineseLevelUpButton.gameObject.active = false;
		}
		else
		{
			englishLevelUpButton.gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Set after the first Init so later frames do nothing; the paging handlers call Init directly.
	/// </summary>
	private bool isInit = false;
	
	void Update ()
	{
		// Init waits for the first frame so that Start has already filled the prefab dictionaries
		// and label fields it uses.
		if(!isInit)
		{
			Init ();
			isInit = true;
		}		
	}
	
	/// <summary>
	/// Returns the current illustration to SmartPool and spawns the one at prefabNo (0 to 14). It
	/// is unparented before despawn so the pooled object does not stay under this popup; the new
	/// one keeps its prefab x and y but gets z of 104.
	/// </summary>
	public void UpdateUnitIllust(int prefabNo)
	{
		if(unitIllust != null)
		{
			unitIllust.transform.parent = null;
			SmartPool.Despawn (unitIllust);
		}

		unitIllust = SmartPool.Spawn (unitIllustPrefabs[prefabNo]);
		unitIllust.transform.parent = transform;
		unitIllust.transform.localPosition = new Vector3(unitIllust.transform.localPosition.x, unitIllust.transform.localPosition.y, 104f);
	}
	
	/// <summary>
	/// Rebuilds everything for pageNum: currency labels, the five units and target sets, the
	/// upgrade type and two skill numbers, the illustration, then icons and SD units, then the
	/// labels.
	/// </summary>
	public void Init()
	{
		ssen.Text = string.Format("{0:#,0}", GameManager.instance.TotalSSEN);
		gold.Text = string.Format("{0:#,0}", GameManager.instance.TotalGold);
				
		// A pageNum outside 1 to 3 matches no case and leaves the previous page's data in place.
		switch(pageNum)
		{
		case 1:
			unitNumbers[0] = UnitType_.Soldier; unitNumbers[1] = UnitType_.Warroir; unitNumbers[2] = UnitType_.SwordMaster; unitNumbers[3] = UnitType_.Lancer; unitNumbers[4] = UnitType_.LanceMaster;
			
			// On page 1, upgrade and discount apply to all five units, while skill 1 applies to
			// Warroir and SwordMaster and skill 2 to Lancer and LanceMaster.
			upgradeTargetUnits = unitNumbers;
			discountTargetUnits = unitNumbers;
			skill1TargetUnits[0] = UnitType_.Warroir; skill1TargetUnits[1] = UnitType_.SwordMaster;
			skill2TargetUnits[0] = UnitType_.Lancer; skill2TargetUnits[1] = UnitType_.LanceMaster;
			
			upgradeNum = ConstUnitUpgradeType.Sword;
			
			// These numbers key both the icon prefabs and DataManager's skill data.
			skill1Num = 5; skill2Num = 7;
			
			UpdateUnitIllust (0);
			
			break;
			
		case 2:
			
			unitNumbers[0] = UnitType_.Archer; unitNumbers[1] = UnitType_.DualShooter; unitNumbers[2] = UnitType_.WildShooter; unitNumbers[3] = UnitType_.Marker; unitNumbers[4] = UnitType_.Sniper;
			
			upgradeTargetUnits = unitNumbers;
			discountTargetUnits = unitNumbers;
			skill1TargetUnits[0] = UnitType_.DualShooter; skill1TargetUnits[1] = UnitType_.WildShooter;
			skill2TargetUnits[0] = UnitType_.Marker; skill2TargetUnits[1] = UnitType_.Sniper;
			
			upgradeNum = ConstUnitUpgradeType.Bow;
			
			skill1Num = 9; skill2Num = 8;
					
			UpdateUnitIllust (1);
				
			break;
			
		case 3:
			unitNumbers[0] = UnitType_.Mage; unitNumbers[1] = UnitType_.Magician; unitNumbers[2] = UnitType_.Sorcerer; unitNumbers[3] = UnitType_.Wizard; unitNumbers[4] = UnitType_.Sage;
			
			upgradeTargetUnits = unitNumbers;
			discountTargetUnits = unitNumbers;
			skill1TargetUnits[0] = UnitType_.Magician; skill1TargetUnits[1] = UnitType_.Sorcerer;
			skill2TargetUnits[0] = UnitType_.Wizard; skill2TargetUnits[1] = UnitType_.Sage;
			
			upgradeNum = ConstUnitUpgradeType.Magic;
			
			skill1Num = 7; skill2Num = 6;
					
			UpdateUnitIllust (2);
			
			break;
		}
		
		// Old instances must go before new ones are created, because both dictionaries use Add and
		// keys repeat across calls, for example skill 7 on page 1 and page 3, or the same page
		// rebuilt.
		if(icons.Count > 0)
		{
			RemoveIcons ();
		}

		CreateIcons();
		
		if(sdUnits.Count > 0)
		{
			RemoveSDUnits ();
		}
		
		CreateSDUnits();
			
		// This refresh describes whichever radio button is already selected; the next line then
		// selects the upgrade tab.
		applyChangeValue();
		upgradeBtn.Value = true;
		
		// The cash price label is shown only when GameManager reports Chinese.
		bool isActive = GameManager.instance.isChinese();
		cashPrice.gameObject.SetActiveRecursively(isActive);
	}
	
	// 유닛 이름, 레벨
	private void applyChangeValue()
	{
		// Each track's level is read from the first unit of its target set only, treating the
		// group as sharing one level. The values are cached for the description panel and for
		// GetPrice.
		currentUpgradeLevel = DataManager.Instance.GetUnitData(upgradeTargetUnits[0]).UpgradeLevel;
		currentDiscountLevel = DataManager.Instance.GetUnitData(discountTargetUnits[0]).DiscountLevel;
		currentSkill1Level = DataManager.Instance.GetUnitData(skill1TargetUnits[0]).Skill1Level;
		currentSkill2Level = DataManager.Instance.GetUnitData(skill2TargetUnits[0]).Skill2Level;

		// The class name shown is that of the page's first unit.
		className.Text = DataManager.Instance.GetUnitData (unitNumbers[0]).Name;
		
		upgradeBtnName.Text = DataManager.Instance.GetUpgradeData (upgradeNum).Name;
		upgradeLevel.Text = "Lv." + Convert.ToString(currentUpgradeLevel);
				
		PriceBtnName.Text = DataManager.Instance.GetUpgradeData (ConstUnitUpgradeType.Discount).Name;
		PriceLevel.Text = "Lv." + Convert.ToString(currentDiscountLevel);
		
		Skill1Name.Text = DataManager.Instance.GetSkillData (skill1Num).Name;
		Skill1Level.Text = "Lv." + Convert.ToString(currentSkill1Level);
		
		Skill2Name.Text = DataManager.Instance.GetSkillData (skill2Num).Name;
		Skill2Level.Text = "Lv." + Convert.ToString(currentSkill2Level);
		
		// Always ends by rebuilding the description and price panel from the levels cached above.
		applyChangeValueDescription ();
	}
		
	// 오른쪽 하단 설명 Text
	private object[] DescriptionArgs(params object[] args)
	{
		// Packs its arguments into the array handed to string.Format for a description.
		return args;
	}
			
	/// <summary>
	/// Rebuilds the currency labels, the SD unit highlights and the name, description and prices
	/// for the selected radio button. Each branch first clears the highlight on all five units,
	/// then sets it on that track's targets. Text and price come from the next level's data, e.g.
	/// at current level 3 it shows level 4. At Constants.MaxUpgradeLimit it shows UI text 91 and
	/// price 0 instead.
	/// </summary>
	private void applyChangeValueDescription()
	{
		ssen.Text = string.Format("{0:#,0}", GameManager.instance.TotalSSEN);
		gold.Text = string.Format("{0:#,0}", GameManager.instance.TotalGold);
		
		// The four branches are separate ifs; with one radio selected only one runs, and with none
		// selected the panel keeps its old text.
		if (upgradeBtn.Value)
		{
			foreach(int unitNo in unitNumbers)
			{
				GetSDUnit (unitNo).GetComponent<SDUnit>().Selected (false);
			}
			
			foreach(int unitNo in upgradeTargetUnits)
			{
				GetSDUnit (unitNo).GetComponent<SDUnit>().Selected (true);
			}
			
			upgradeName.Text = DataManager.Instance.GetUpgradeData (upgradeNum).Name;
			object[] args = null;
			
			// Sword fills two format slots, attack power and speed; Bow and Magic fill three,
			// adding range.
			switch(upgradeNum)
			{
			case ConstUnitUpgradeType.Sword:
				args = DescriptionArgs (
					DataManager.Instance.GetUpgradeData (upgradeNum).GetLevelData(currentUpgradeLevel+1).AttackPower,
					DataManager.Instance.GetUpgradeData (upgradeNum).GetLevelData(currentUpgradeLevel+1).AttackSpeed
				);
				break;
			case ConstUnitUpgradeType.Bow:
			case ConstUnitUpgradeType.Magic:
				args = DescriptionArgs (
					DataManager.Instance.GetUpgradeData (upgradeNum).GetLevelData(currentUpgradeLevel+1).AttackPower,
					DataManager.Instance.GetUpgradeData (upgradeNum).GetLevelData(currentUpgradeLevel+1).AttackSpeed,
					DataManager.Instance.GetUpgradeData (upgradeNum).GetLevelData(currentUpgradeLevel+1).AttackRange
				);
				break;
			}
			
			if(currentUpgradeLevel == Constants.MaxUpgradeLimit)
			{
				upgradeDescription.Text = DataManager.Instance.GetUITextData (91).Text;
				upgradePrice.Text = "0";
				if(GameManager.instance.isChinese())
				{
					cashPrice.Text = "0";
				}
			}
			else
			{
				upgradeDescription.Text = string.Format (DataManager.Instance.GetUpgradeData (upgradeNum).Description, args);
				if(GameManager.instance.isChinese())
				{
					// The "##,#" format groups thousands, e.g. 12500 becomes 12,500, but prints an
					// empty string for 0, unlike the "#,0" used for the currency labels.
					cashPrice.Text = string.Format ("{0:##,#}", DataManager.Instance.GetCashShopItem (78).Price);
				}
				upgradePrice.Text = string.Format ("{0:##,#}", DataManager.Instance.GetUpgradeData (upgradeNum).GetLevelData(currentUpgradeLevel+1).Price);
			}
		}
		
		if (PriceBtn.Value)
		{
			foreach(int unitNo in unitNumbers)
			{
				GetSDUnit (unitNo).GetComponent<SDUnit>().Selected (false);
			}
			
			foreach(int unitNo in discountTargetUnits)
			{
				GetSDUnit (unitNo).GetComponent<SDUnit>().Selected (true);
			}
			
			upgradeName.Text = DataManager.Instance.GetUpgradeData (ConstUnitUpgradeType.Discount).Name;
			
			if(currentDiscountLevel == Constants.MaxUpgradeLimit)
			{
				upgradeDescription.Text = DataManager.Instance.GetUITextData (91).Text;
				upgradePrice.Text = "0";
				if(GameManager.instance.isChinese())
				{
					cashPrice.Text = "0";
				}
			}
			else
			{
				// The discount description has one slot, the next level's DiscountPrice, and its
				// price is that level's Price.
				upgradeDescription.Text = string.Format (DataManager.Instance.GetUpgradeData (4).Description, DataManager.Instance.GetUpgradeData (4).GetLevelData(currentDiscountLevel+1).DiscountPrice);
				if(GameManager.instance.isChinese())
				{
					cashPrice.Text = string.Format ("{0:##,#}", DataManager.Instance.GetCashShopItem (78).Price);
				}
				upgradePrice.Text = string.Format ("{0:##,#}", DataManager.Instance.GetUpgradeData (4).GetLevelData(currentDiscountLevel+1).Price);
			}
		}
		
		if (skill1Btn.Value)
		{
			foreach(int unitNo in unitNumbers)
			{
				GetSDUnit (unitNo).GetComponent<SDUnit>().Selected (false);
			}
			
			foreach(int unitNo in skill1TargetUnits)
			{
				GetSDUnit (unitNo).GetComponent<SDUnit>().Selected (true);
			}
			
			upgradeName.Text = DataManager.Instance.GetSkillData (skill1Num).Name;
			object[] args = null;
			
			// Skills 5 and 7 fill two slots from Value1 and Value2; skill 9 fills one. Any other
			// number leaves args null.
			switch(skill1Num)
			{
			case 5:
			case 7:
				args = DescriptionArgs(
					DataManager.Instance.GetSkillData (skill1Num).GetLevelData(currentSkill1Level+1).Value1,
					DataManager.Instance.GetSkillData (skill1Num).GetLevelData(currentSkill1Level+1).Value2
				);
				break;
			
			case 9:
				args = DescriptionArgs(
					DataManager.Instance.GetSkillData (skill1Num).GetLevelData(currentSkill1Level+1).Value1
				);
				break;
			}
			
			// Skill levels share the same cap, Constants.MaxUpgradeLimit, as the upgrade tracks.
			if(currentSkill1Level == Constants.MaxUpgradeLimit)
			{
				upgradeDescription.Text = DataManager.Instance.GetUITextData (91).Text;
				upgradePrice.Text = "0";
				if(GameManager.instance.isChinese())
				{
					cashPrice.Text = "0";
				}
			}
			else
			{
				upgradeDescription.Text = string.Format (DataManager.Instance.GetSkillData (skill1Num).Description, args);
				if(GameManager.instance.isChinese())
				{
					cashPrice.Text = string.Format ("{0:##,#}", DataManager.Instance.GetCashShopItem (78).Price);
				}
				upgradePrice.Text = string.Format ("{0:##,#}", DataManager.Instance.GetSkillData (skill1Num).GetLevelData(currentSkill1Level+1).Price);
			}
		}
		
		if (skill2Btn.Value)
		{
			foreach(int unitNo in unitNumbers)
			{
				GetSDUnit (unitNo).GetComponent<SDUnit>().Selected (false);
			}
			
			foreach(int unitNo in skill2TargetUnits)
			{
				GetSDUnit (unitNo).GetComponent<SDUnit>().Selected (true);
			}
			
			object[] args = null;
			
			// Skill 6 uses Value1 and Value3, while 7 and 8 use Value1 and Value2.
			switch(skill2Num)
			{
			case 7:
				args = DescriptionArgs(
					DataManager.Instance.GetSkillData (skill2Num).GetLevelData(currentSkill2Level+1).Value1,
					DataManager.Instance.GetSkillData (skill2Num).GetLevelData(currentSkill2Level+1).Value2
				);
				break;
			
			case 8:
				args = DescriptionArgs(
					DataManager.Instance.GetSkillData (skill2Num).GetLevelData(currentSkill2Level+1).Value1,
					DataManager.Instance.GetSkillData (skill2Num).GetLevelData(currentSkill2Level+1).Value2
					);
				break;
			
			case 6:
				args = DescriptionArgs(
					DataManager.Instance.GetSkillData (skill2Num).GetLevelData(currentSkill2Level+1).Value1,
					DataManager.Instance.GetSkillData (skill2Num).GetLevelData(currentSkill2Level+1).Value3
				);
				break;
			}

			upgradeName.Text = DataManager.Instance.GetSkillData (skill2Num).Name;
			
			if(currentSkill2Level == Constants.MaxUpgradeLimit)
			{
				upgradeDescription.Text = DataManager.Instance.GetUITextData (91).Text;
				upgradePrice.Text = "0";
				if(GameManager.instance.isChinese())
				{
					cashPrice.Text = "0";
				}
			}
			else
			{
				upgradeDescription.Text = string.Format (DataManager.Instance.GetSkillData (skill2Num).Description, args);
				if(GameManager.instance.isChinese())
				{
					cashPrice.Text = string.Format ("{0:##,#}", DataManager.Instance.GetCashShopItem (78).Price);
				}
				upgradePrice.Text = string.Format ("{0:##,#}", DataManager.Instance.GetSkillData (skill2Num).GetLevelData(currentSkill2Level+1).Price);
			}
		}
	}
	
	/// <summary>
	/// Any of the four radio buttons triggers the same full refresh; another sender does nothing.
	/// </summary>
	private void UpgradeBtnValueChange(IUIObject obj)
	{
		if(obj == upgradeBtn)
		{
			applyChangeValue();
		}
		else if(obj == PriceBtn)
		{
			applyChangeValue();
		}
		else if(obj == skill1Btn)
		{
			applyChangeValue();
		}
		else if(obj == skill2Btn)
		{
			applyChangeValue();
		}
	}
	
	// Level up Popup
	private bool CheckLevelUp()
	{
		// Compares gold against the price of the selected track's next level; gold equal to the
		// price is enough.
		int price = GetPrice();

		if(GameManager.instance.TotalGold >= price)
		{
			return true;
		}
		
		return false;
	}
	
	private bool CheckUpgradeLimit(int currentLevel)
	{
		// True only while the level is strictly below GameManager's limit, e.g. limit 10 with
		// level 10 fails.
		if(GameManager.instance.UpgradeLimit > currentLevel)
		{
			return true;
		}
		
		return false;
	}
	
	private int GetPrice()
	{
		// Price of the next level for the selected track, from the cached current levels; if
		// several buttons were true the last one checked wins, and none gives 0.
		int price = 0;
		
		if (upgradeBtn.Value)
		{
			price = Convert.ToInt32(DataManager.Instance.GetUpgradeData (upgradeNum).GetLevelData(currentUpgradeLevel+1).Price);
		}
		if (PriceBtn.Value)
		{
			price = Convert.ToInt32(DataManager.Instance.GetUpgradeData (4).GetLevelData(currentDiscountLevel+1).Price);
		}
		if (skill1Btn.Value)
		{
			price = Convert.ToInt32(DataManager.Instance.GetSkillData (skill1Num).GetLevelData(currentSkill1Level+1).Price);
		}
		if (skill2Btn.Value)
		{
			price = Convert.ToInt32(DataManager.Instance.GetSkillData (skill2Num).GetLevelData(currentSkill2Level+1).Price);
		}
		return price;
	}
	
	private void LevelUp()
	{
		// The Chinese path offers a choice of gold or cash in a popup; the other path spends gold
		// directly.
		if(GameManager.instance.isChinese())
		{
			LevelUpChinese();
		}
		else
		{
			LevelUpGlobal();
		}
	}

	
	private void LevelUpChinese()
	{
		// GetLevel reads the selected track from the page's first unit; at level 30 or above only
		// notice 35 is shown.
		if(GetLevel() < 30)
		{
			LevelupPopup popup = GUIResourceHelper.Instance.LevelupPopup();
			
			popup.ContentText = DataManager.Instance.GetUITextData (104).Text;
			// The popup receives the already formatted label texts, not numbers.
			popup.YuanPrice = cashPrice.Text;
			popup.GoldPrice = upgradePrice.Text;
			popup.SetYuanBuyDelegate(CashLevelup);
			popup.SetGoldBuyDelegate(GoldLevelup);
		}
		else
		{
			PopupNotice (35);
		}
	}
	
	/// <summary>
	/// Runs the gold level-up once per track; GoldLevelUp skips every track whose button is not
	/// selected.
	/// </summary>
	private void GoldLevelup()
	{
		GoldLevelUp(upgradeBtn.Value);
		GoldLevelUp(PriceBtn.Value);
		GoldLevelUp(skill1Btn.Value);
		GoldLevelUp(skill2Btn.Value);
	}
	
	/// <summary>
	/// This path checks only the gold, not GameManager.UpgradeLimit.
	/// </summary>
	private void GoldLevelUp(bool buttonValue)
	{
		if(buttonValue)
		{
			if (CheckLevelUp())
			{
				// AddLevel raises DataManager's levels, but GetPrice below still reads the cached
				// current level, so it charges the level just bought; applyChangeValue must stay
				// after the subtraction, or the next level's price would be taken.
				AddLevel ();
				
				GameManager.instance.TotalGold = GameManager.instance.TotalGold - GetPrice ();
				
				applyChangeValue();
			}
			else
			{
				PopupNotice(UITextType.NeedGold);
			}
		}
	}
	
	/// <summary>
	/// Reads every track from unitNumbers[0], including the skills, and returns 0 when no button is
	/// selected.
	/// </summary>
	private int GetLevel()
	{
		UnitData unitData = DataManager.Instance.GetUnitData (unitNumbers[0]);
		
		if(upgradeBtn.Value)
		{
			return unitData.UpgradeLevel;
		}
		
		if(PriceBtn.Value)
		{
			return unitData.DiscountLevel;
		}
		
		if(skill1Btn.Value)
		{
			return unitData.Skill1Level;
		}
		
		if(skill2Btn.Value)
		{
			return unitData.Skill2Level;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Raises the selected track on all five page units, skills included, through the unit data's
	/// Add methods.
	/// </summary>
	private void AddLevel()
	{
		if(upgradeBtn.Value)
		{
			foreach(int unitNo in unitNumbers)
			{
				DataManager.Instance.GetUnitData (unitNo).AddUpgradeLevel ();
			}
		}
		
		if(PriceBtn.Value)
		{
			foreach(int unitNo in unitNumbers)
			{
				DataManager.Instance.GetUnitData (unitNo).AddDiscountLevel ();
			}
		}
		
		if(skill1Btn.Value)
		{
			foreach(int unitNo in unitNumbers)
			{
				DataManager.Instance.GetUnitData (unitNo).AddSkill1Level ();
			}
		}
		
		if(skill2Btn.Value)
		{
			foreach(int unitNo in unitNumbers)
			{
				DataManager.Instance.GetUnitData (unitNo).AddSkill2Level ();
			}
		}
	}
	
	private string GetUITextData(int textType)
	{
		return DataManager.Instance.GetUITextData (textType).Text;
	}
	
	/// <summary>
	/// Shows a notice popup at a fixed z of -120 with the given UI text.
	/// </summary>
	private void PopupNotice(int textType)
	{
		GUIResourceHelper.Instance.NoticePopup(new Vector3(0f, 0f, -120f), GetUITextData (textType));
	}
	
	private void CashLevelup()
	{
		// When IsJAMO is true the purchase step is skipped and the level is granted at once.
		// Otherwise product 78 is bought, the same number whose cash shop price fills cashPrice,
		// and ItemDeliveryDelegate receives the result.
		if(GameManager.instance.IsJAMO())
		{
			ItemDeliveryDelegate(true);
			return;
		}
		
		string productId = DataManager.Instance.GetProductID(78);
		ItemPurchaseManager.Instance.Purchase(productId, new ItemPurchaseManager.ItemDeliveryDelegate(ItemDeliveryDelegate));
	}
	
	public void ItemDeliveryDelegate(bool isResult)
	{
		// On a failed delivery nothing changes. On success the new level is saved at once, unlike
		// the gold paths, which are saved with the next scene change.
		if(isResult)
		{
			AddLevel ();
			DataManager.Instance.SaveGameData();
			
			// Refreshes the cached levels and labels before the success notice, UI text 11.
			applyChangeValue();
						
			GUIResourceHelper.Instance.NoticePopup(new Vector3(0f, 0f, -120f), DataManager.Instance.GetUITextData (11).Text);
		}
	}
	
	/// <summary>
	/// Each selected track is checked for gold first, then for GameManager.UpgradeLimit against a
	/// unit's level, so a player short of gold sees the gold notice even at the limit. A passing
	/// track raises levels by direct assignment, pays the price of the level just bought, since the
	/// cached levels are refreshed only afterwards, and refreshes the panel.
	/// </summary>
	private void LevelUpGlobal()
	{
		if (upgradeBtn.Value)
		{
			if (CheckLevelUp())
			{
				if(!CheckUpgradeLimit (DataManager.Instance.GetUnitData (unitNumbers[0]).UpgradeLevel))
				{
					// The notice depends on whether the limit itself is below the game maximum:
					// LevelLimit text if so, MaxLevel text otherwise.
					if(GameManager.instance.UpgradeLimit < Constants.MaxUpgradeLimit)
					{
						GUIResourceHelper.Instance.NoticePopup(new Vector3(0f, 0f, -120f), DataManager.Instance.GetUITextData (UITextType.LevelLimit).Text);
					}
					else
					{
						GUIResourceHelper.Instance.NoticePopup(new Vector3(0f, 0f, -120f), DataManager.Instance.GetUITextData (UITextType.MaxLevel).Text);
					}
					return;
				}
				
				foreach(int unitNo in unitNumbers)
				{
					DataManager.Instance.GetUnitData (unitNo).UpgradeLevel = DataManager.Instance.GetUnitData (unitNo).UpgradeLevel + 1;
				}
				
				GameManager.instance.TotalGold = GameManager.instance.TotalGold - GetPrice ();
				
				applyChangeValue();
			}
			else
			{
				GUIResourceHelper.Instance.NoticePopup(new Vector3(0f, 0f, -120f), DataManager.Instance.GetUITextData (UITextType.NeedGold).Text);
				return;
			}
		}
		
		if (PriceBtn.Value)
		{
			if (CheckLevelUp())
			{
				if(!CheckUpgradeLimit (DataManager.Instance.GetUnitData (unitNumbers[0]).DiscountLevel))
				{
					if(GameManager.instance.UpgradeLimit < Constants.MaxUpgradeLimit)
					{
						GUIResourceHelper.Instance.NoticePopup(new Vector3(0f, 0f, -120f), DataManager.Instance.GetUITextData (UITextType.LevelLimit).Text);
					}
					else
					{
						GUIResourceHelper.Instance.NoticePopup(new Vector3(0f, 0f, -120f), DataManager.Instance.GetUITextData (UITextType.MaxLevel).Text);
					}
					return;
				}
				
				foreach(int unitNo in unitNumbers)
				{
					DataManager.Instance.GetUnitData (unitNo).DiscountLevel = DataManager.Instance.GetUnitData (unitNo).DiscountLevel + 1;
				}
				
				GameManager.instance.TotalGold = GameManager.instance.TotalGold - GetPrice ();
				
				applyChangeValue();
			}
			else
			{
				GUIResourceHelper.Instance.NoticePopup(new Vector3(0f, 0f, -120f), DataManager.Instance.GetUITextData (UITextType.NeedGold).Text);
				return;
			}
		}
		
		if (skill1Btn.Value)
		{
			if (CheckLevelUp())
			{
				if(!CheckUpgradeLimit (DataManager.Instance.GetUnitData (skill1TargetUnits[0]).Skill1Level))
				{
					if(GameManager.instance.UpgradeLimit < Constants.MaxUpgradeLimit)
					{
						GUIResourceHelper.Instance.NoticePopup(new Vector3(0f, 0f, -120f), DataManager.Instance.GetUITextData (UITextType.LevelLimit).Text);
					}
					else
					{
						GUIResourceHelper.Instance.NoticePopup(new Vector3(0f, 0f, -120f), DataManager.Instance.GetUITextData (UITextType.MaxLevel).Text);
					}
					return;
				}
				
				// Here the skill level is raised only on the two skill targets, while AddLevel in
				// the gold and cash paths raises all five page units.
				foreach(int unitNo in skill1TargetUnits)
				{
					DataManager.Instance.GetUnitData (unitNo).Skill1Level = DataManager.Instance.GetUnitData (unitNo).Skill1Level + 1;
				}
				
				GameManager.instance.TotalGold = GameManager.instance.TotalGold - GetPrice ();
				
				applyChangeValue();
			}
			else
			{
				GUIResourceHelper.Instance.NoticePopup(new Vector3(0f, 0f, -120f), DataManager.Instance.GetUITextData (UITextType.NeedGold).Text);
				return;
			}
		}
		
		if (skill2Btn.Value)
		{
			if (CheckLevelUp())
			{
				if(!CheckUpgradeLimit (DataManager.Instance.GetUnitData (skill2TargetUnits[0]).Skill2Level))
				{
					if(GameManager.instance.UpgradeLimit < Constants.MaxUpgradeLimit)
					{
						GUIResourceHelper.Instance.NoticePopup(new Vector3(0f, 0f, -120f), DataManager.Instance.GetUITextData (UITextType.LevelLimit).Text);
					}
					else
					{
						GUIResourceHelper.Instance.NoticePopup(new Vector3(0f, 0f, -120f), DataManager.Instance.GetUITextData (UITextType.MaxLevel).Text);
					}
					return;
				}
				
				foreach(int unitNo in skill2TargetUnits)
				{
					DataManager.Instance.GetUnitData (unitNo).Skill2Level = DataManager.Instance.GetUnitData (unitNo).Skill2Level + 1;
				}
				
				GameManager.instance.TotalGold = GameManager.instance.TotalGold - GetPrice ();
				
				applyChangeValue();
			}
			else
			{
				GUIResourceHelper.Instance.NoticePopup(new Vector3(0f, 0f, -120f), DataManager.Instance.GetUITextData (UITextType.NeedGold).Text);
				return;
			}
		}

	}
	
	/// <summary>
	/// Acts only on a tap and ignores it while more than one finger touches the screen.
	/// </summary>
	private void LevelUpBtnPressed(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
			{
				return;
			}
			
			LevelUp();
		}
	}
	
	private void BackBtnPressed(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
			{
				return;
			}
			
			// Paging wraps: back from page 1 goes to 3, and forward from 3 goes to 1; Init then
			// rebuilds the page.
			if(pageNum == 1)
			{
				pageNum = 3;
			}
			else
			{
				pageNum--;
			}

			Init();
		}
	}
	
	private void FowardBtnPressed(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
			{
				return;
			}
			
			if(pageNum == 3)
			{
				pageNum = 1;
			}
			else
			{
				pageNum++;
			}
			
			Init();
		}
	}
}
