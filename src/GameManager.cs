using UnityEngine;
using System.Collections;

/// <summary>
/// Persistent singleton that holds the player's state and loads each scene's assets.
/// </summary>
public class GameManager : MonoBehaviour {
	
	private static GameManager s_instance = null;
	
	private bool m_isCollection = false;
	private int m_galleryImageNo = 0;
	
	public static GameManager instance {
		get {
			if (null == s_instance) {
				s_instance = FindObjectOfType(typeof(GameManager)) as GameManager;
				
				if (null == s_instance) {
					s_instance = new GameObject("GameManager").AddComponent<GameManager>();
				}
			}
			return s_instance;
		}
	}
	
	public bool IsCollection {
		get { return m_isCollection; }
		set { m_isCollection = value; }
	}
	
	public int GalleryImageNo {
		get { return m_galleryImageNo; }
		set { m_galleryImageNo = value; }
	}
	
	void Awake() {
		DontDestroyOnLoad(this);
	}
	
	/// <summary>
	/// Downloads the bundles that the scene needs, one after another.
	/// </summary>
	public IEnumerator LoadAssets(string sceneName) {
		yield return AssetManager.instance.StartCoroutine(AssetManager.instance.DownloadAssets(sceneName));
	}
}
