using UnityEngine;
using System;

/// <summary>
/// Builds one scroll-list item per stage of the current theme, greys out and padlocks stages not
/// yet reachable, marks perfect clears, and refreshes the info panel whenever an item snaps to the
/// centre.
/// </summary>
public class ScrollController : MonoBehaviour {
	// The Ex List we are going to be using
	private UIScrollList list;
	// The game object that we are going to be instantiating
	private GameObject itemObj;	

	public SpriteText stageTitle;
	public SpriteText stageNumber;
	public SpriteText waveText;
	public SpriteText lifeText;
	public SpriteText timeText;
	public SpriteText ScoreText;

	public UIButton startButton;

	public MeshRenderer m_selectedStage;

	private StageSelect stageSelectMenu;

	private int startStage =0;
	private int stageQty = 0;
	private int themeNum = 0;

	private bool isInit = false;
	// this runs when the game object is destroyed.
	void OnDestroy() {		
		// we should destroy the list we have if it still exists.
		if(list!=null){			
			Destroy(list);
		}
		list = null;		
	}

	private bool CheckGoldStage (){
		// The integer Random.Range excludes its maximum, so this draws from 1 to 19 and succeeds
		// about one time in 19. Each perfect stage is rolled again every time this screen starts.
		if (UnityEngine.Random.Range(1, 20) == 15) {
			return true;
		}
		return false;
	}

	// when the game runs
	void Start() {
		// Cleared before the loop because the loop may pick a new gold stage each time the list is
		// rebuilt.
		GameManager.instance.ClearGoldStage ();
		stageSelectMenu = GameObject.Find ("Menu UI Controller").GetComponent<StageSelect> ();
		// get the list attached to this game object
		list = GetComponent<UIScrollList>();

        // we add a snapped delegate to the list so whenever an item is snapped onto
		// this will be called to tell us which one.
		list.AddItemSnappedDelegate(new UIScrollList.ItemSnappedDelegate(SnappedDelegate));


		 ThemeData themeData = DataManager.Instance.GetThemeData (GameManager.instance.Theme);
		startStage = themeData.StartStage;
		stageQty = themeData.StageQty;
		themeNum = themeData.ThemeNum;

        
		
		// this adds one item per stage to the list
		for(int i=0;i<stageQty;i++){
			// Here we create the root object 
			itemObj = Instantiate(Resources.Load("UI/MapItem", typeof(GameObject))) as GameObject;

			// here we spawn the image so we can give them a case to lie in
			GameObject image = Instantiate (Resources.Load ("UI/stage select/Map Image", typeof(GameObject)),
			                                                   new Vector3 (itemObj.transform.position.x, itemObj.transform.position.y, 1),
			                                                   itemObj.transform.rotation) as GameObject;
			
			// here we carry out settings that we need for this to work with our UIScrollList
			// We set the variant
			image.GetComponent<tk2dSprite>().spriteId = image.GetComponent<tk2dSprite>().GetSpriteIdByName ("map_" + String.Format("{0:000}" , (i + (startStage - 1))));
			// we set the parent
			image.transform.parent = itemObj.transform;
			// Ok now we add the item to the list


			StageScore score = GameManager.instance.GetStageScore (i + startStage,0);
			StageScore prevScore;

			// In mode 0 a stage unlocks once the previous stage has a mode-0 score. In other modes
			// it unlocks once this same stage has a mode-0 score. First stages are never locked.
			// UpdateStartButton applies the same rules, so keep the two in step.
			if(GameManager.instance.GameMode == 0){
				if(IsFirstStage(i + startStage) == false){
					prevScore = GameManager.instance.GetStageScore (i + startStage - 1, 0);
					if(prevScore == null){
						// 135/255 is about 0.53, which dims the preview to roughly half
						// brightness.
						image.GetComponent<tk2dSprite>().color = new Color(135/255.0f, 135/255.0f, 135/255.0f, 1);
						GameObject locked = BoltUtil.CreateGameObject("locked", "UI/common/locked");
						locked.transform.parent = itemObj.transform;				
						locked.transform.localPosition = new Vector3(0, 0, -1);
					}
				}
			}else{
				if (IsFirstStage(i + startStage) == false) {
					prevScore = GameManager.instance.GetStageScore (i + startStage, 0);
					if (prevScore == null) {
						image.GetComponent<tk2dSprite> ().color = new Color (135 / 255.0f, 135 / 255.0f, 135 / 255.0f);
						GameObject locked = BoltUtil.CreateGameObject ("locked", "UI/common/locked");
						locked.transform.parent = itemObj.transform;
						locked.transform.localPosition = new Vector3 (0, 0, -1);
					}
				}
			}

			// A life count of 5 is the maximum in this mode (shown as "/ 5"), so it counts as a
			// perfect clear.
			if(score != null && score.Life == 5 && GameManager.instance.GameMode == 0){
				GameObject perfect = BoltUtil.CreateGameObject("perfect_indicate", "UI/stage select/perfect_indicate");
				perfect.transform.parent = itemObj.transform;
				perfect.transform.localPosition = new Vector3(-115, 67, -2);
				// Only perfect stages can become gold.
				if(CheckGoldStage()){
					GameObject goldMarker = BoltUtil.CreateGameObject("locked", "UI/stage select/gold_stage");
					goldMarker.transform.parent = itemObj.transform;				
					goldMarker.transform.localPosition = new Vector3(0, 0, -1);
					GameManager.instance.SetGoldStage(i + startStage);
				}
			}
			list.AddItem(itemObj); 

		}

		// lastly we set the list to scroll to the current stage's item.

		int itemIndex;
		// A StageNo of 0 or less means no stage has been chosen yet, so the first item is used.
		// Example: startStage 11 and StageNo 13 give item index 2.
		if(GameManager.instance.StageNo>0){
			itemIndex = GameManager.instance.StageNo - startStage;
		}else{
			itemIndex = 0;
		}
		
		
		list.ScrollToItem(itemIndex, 0.0f);
	}

	private void SetScoreAndStageText(){
		stageTitle.Text = DataManager.Instance.GetUITextData(113).Text;
		ScoreText.transform.FindChild ("Subject").GetComponent<SpriteText> ().Text = DataManager.Instance.GetUITextData(114).Text;
	}

	private bool IsFirstStage(int stageNo){

			// With isChinese, the start stage of every theme counts as a first stage, so each
			// theme opens on its own. Otherwise only stage 1 does.
			if(GameManager.instance.isChinese()){
				foreach(ThemeData td in DataManager.Instance.ThemeDataList.Values){
					if(stageNo == td.StartStage){
						return true;
					}
				}
			}else{
				if(stageNo == 1 ){
					return true;
				}
			}
		return false;
	}

	// each frame we show the selected-stage marker only while the list is at rest
	void Update() {		
		if(!isInit){
			isInit=true;
			SetScoreAndStageText();
		}

		// The marker is hidden while the list is moving and shown again once it rests.
		if(list.listMoved){
			if(m_selectedStage.renderer.enabled){
					m_selectedStage.renderer.enabled = false;
			}
		}else{

			if(!m_selectedStage.renderer.enabled){
				m_selectedStage.renderer.enabled = true;
			}
		}
	}

	/*
	 * SnappedDelegate()
	 *  This Delegate is run when any item has been snapped to the current center.
	 * 
	 * @item
	 *  The item that is attached to the UIScrollList. 
	 */
	
	
	void SnappedDelegate(IUIListObject item) {
		// This is the inverse of the index in Start. Index 2 plus startStage 11 gives stage 13.
		GameManager.instance.StageNo = item.Index +startStage;
		stageNumber.Text = System.Convert.ToString(GameManager.instance.StageNo);

		UpdateStageInfo (GameManager.instance.StageNo);
		// This must run after UpdateStageInfo, which may have enabled the button. This call sets
		// the final state.
		UpdateStartButton ();
	}

	void OnDrag(){
	}

	public void UpdateStageInfo(int stageNo){
		// The score shown is for the current game mode, while the lock checks always use mode-0
		// scores.
		StageScore score = GameManager.instance.GetStageScore (stageNo, GameManager.instance.GameMode);

		if (GameManager.instance.GameMode == ModeType.WORLD_RANK) {
			waveText.Text =  "~";
		} else {
			waveText.Text = System.Convert.ToString ((DataManager.Instance.GetWaveDataList(GameManager.instance.StageNo)).Count);
		}

		if (score != null) {
			// Example: a PlayTime of 125.4 seconds gives 2 minutes and 5 seconds, shown as
			// "02:05".
			int minute = (int)(score.PlayTime / 60);
			int second = (int)(score.PlayTime % 60);
			int micro = (int)((score.PlayTime * 100) % 100);
			string playTime = string.Format ("{0:D2}:{1:D2}", minute, second);
			// Mode 2 allows one life. Every other mode allows five.
			if (GameManager.instance.GameMode != 2) {
			lifeText.Text = System.Convert .ToString(score.Life) +" / 5";} 
			else {
				lifeText.Text = System.Convert .ToString(score.Life) +" / 1";
			}
			timeText.Text = playTime;
			ScoreText.Text = System.Convert .ToString(score.Score);
			startButton.controlIsEnabled = true;

		} else {
			if (GameManager.instance.GameMode != 2) {
				lifeText.Text = "5 / 5";
			} else {
				lifeText.Text = "1 / 1";
			}
			timeText.Text = "00 : 00";
			ScoreText.Text = "--";
		}
	}

	void UpdateStartButton(){
		int checkStage = GameManager.instance.StageNo;

		if (GameManager.instance.GameMode == 0) {
			if(IsFirstStage(checkStage)){
				startButton.controlIsEnabled = true;
			}else{
				StageScore score = GameManager.instance.GetStageScore (checkStage - 1, 0);
				if (score != null) {
					startButton.controlIsEnabled = true;
				}else{
					startButton.controlIsEnabled = false;
				}
			}
		} else {
			if(IsFirstStage(checkStage)){
				startButton.controlIsEnabled = true;
			}else{
				StageScore score = GameManager.instance.GetStageScore (checkStage,0);
				if (score != null) {
					startButton.controlIsEnabled = true;
				}else{
					startButton.controlIsEnabled = false;
				}
			}
		}
	}
}
