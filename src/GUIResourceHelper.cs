using UnityEngine;

/// <summary>
/// Makes the common popups and marks (notice, confirm, level-up, range circle) from the keys of
/// ResourceLoadManager.
/// </summary>
public class GUIResourceHelper
{
	private static GUIResourceHelper s_instance = null;

	public static GUIResourceHelper Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new GUIResourceHelper();
			}
			return s_instance;
		}
	}

	private GameObject Create(string key, Vector3 position)
	{
		GameObject obj = Object.Instantiate(ResourceLoadManager.Instance.GetResourceGameObject(key)) as GameObject;
		obj.transform.position = position;
		return obj;
	}

	public NoticePopup NoticePopup(Vector3 position, string text)
	{
		NoticePopup popup = Create("NoticePopup", position).GetComponent<NoticePopup>();
		popup.ContentText = text;
		return popup;
	}

	public ConfirmPopup ConfirmPopup(Vector3 position, string text)
	{
		ConfirmPopup popup = Create("ConfirmPopup", position).GetComponent<ConfirmPopup>();
		popup.ContentText = text;
		return popup;
	}

	public LevelupPopup LevelupPopup()
	{
		return Create("LevelupPopup", new Vector3(0f, 0f, -120f)).GetComponent<LevelupPopup>();
	}

	public RangeCircle RangeCircle(Vector3 position, float range)
	{
		RangeCircle circle = Create("RangeCircle", position).GetComponent<RangeCircle>();
		circle.Range = range;
		return circle;
	}

	/// <summary>
	/// The option popup in its view mode (OptionPopupViewMode), shown; in debug builds it adds the
	/// development panel (UI/DevelopmentPopup).
	/// </summary>
	public OptionPopup OptionPopup(Vector3 position, int viewMode)
	{
		OptionPopup popup = Create("OptionPopup", position).GetComponent<OptionPopup>();
		popup.developmentPanel = Resources.Load("UI/DevelopmentPopup") as GameObject;
		popup.ViewMode = viewMode;
		popup.Show();
		return popup;
	}
}
