/*
 * The base for disposition UIs. Start caches the manager singletons, so subclasses that override
 * Start should call the base version. CreateSelectedUI puts up a selection marker and a preview
 * unit at dispositionTarget, and DestroySelectedUI removes them. DestoryUI runs now or, through
 * the coroutine overload, after a delay in real time. It resets map scrolling, the stage popup
 * block and IsShowDispositionUI, then destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DispositionUIBase : MonoBehaviour 
{
	protected int			dispositionSelUnitType;

	protected GameObject	unitSelectedUI;
	protected GameObject	previewUnitObject;

	protected GameUIManager	gameUIManager;
	protected StageManager	stageManager;
	protected UnitManager	unitManager;

	/// <summary>
	/// CreateSelectedUI reads this, so it must be set before that call.
	/// </summary>
	protected Transform		dispositionTarget;

	//-------------------------------------------------
	//  Properties
	//-------------------------------------------------
	public Transform DispositionTarget
	{
		get { return dispositionTarget; }
		set { dispositionTarget = value; }
	}

	//-------------------------------------------------
	//  MonoBehaviour
	//-------------------------------------------------
	protected virtual void Awake()
	{
	}

	protected virtual void Start () 
	{
		stageManager			= StageManager.Instance;
		unitManager				= UnitManager.Instance;
		gameUIManager			= GameUIManager.Instance;
	}

	protected virtual void Update () 
	{
	}

	//-------------------------------------------------
	//  Functions
	//-------------------------------------------------
	protected void CreateSelectedUI(Transform parent, int unitType)
	{
		unitSelectedUI 					= GUIResourceManager.Instance.CreateObject("Disposition Selected");
		unitSelectedUI.transform.parent = parent;
		// The marker is placed at its parent's origin, offset by -1 on z.
		unitSelectedUI.transform.localPosition = new Vector3 (0, 0, -1);

		// Each call overwrites both fields, so call DestroySelectedUI first, or the earlier marker
		// and preview are left behind.
		previewUnitObject = UnitManager.Instance.CreatePreviewUnitObject(unitType, dispositionTarget, "preview_unit");
		// Parenting the preview to this object means it is destroyed along with the UI.
		previewUnitObject.transform.parent = transform;
	}

	protected void DestroySelectedUI()
	{
		if (unitSelectedUI != null)
		{
			Destroy (unitSelectedUI);
		}

		if (previewUnitObject != null)
		{
			Destroy (previewUnitObject);
		}
	}

	/// <summary>
	/// Runs only when started with StartCoroutine.
	/// </summary>
	protected IEnumerator DestoryUI(float delayTime)
	{
		// Uses realtimeSinceStartup, so the delay still passes when Time.timeScale is 0. A delay
		// of 0.5 ends about half a real second later. A delay of 0 or less closes the UI on the
		// coroutine's first step.
		float endTime = Time.realtimeSinceStartup + delayTime;

		while (Time.realtimeSinceStartup < endTime)
		{
			yield return null;
		}

		DestoryUI ();
	}

	protected void DestoryUI()
	{
		GameManager.instance.EnableMapScroll		= true;
		StageManager.Instance.EnableStagePopupBlock	= false;
		// Clears the flag that marks a disposition UI as being on screen.
		GameUIManager.Instance.IsShowDispositionUI	= false;

		Destroy (gameObject);
	}

	protected virtual void CheckDisableUI()
	{
	}
}
