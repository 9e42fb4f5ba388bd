using UnityEngine;

/// <summary>
/// Persistent singleton that creates UI objects from the keys of ResourceLoadManager.
/// </summary>
public class GUIResourceManager : MonoBehaviour {
	
	private static GUIResourceManager s_instance = null;
	
	public static GUIResourceManager Instance {
		get {
			if (null == s_instance) {
				s_instance = FindObjectOfType(typeof(GUIResourceManager)) as GUIResourceManager;
				
				if (null == s_instance) {
					s_instance = new GameObject("GUIResourceManager").AddComponent<GUIResourceManager>();
				}
			}
			return s_instance;
		}
	}
	
	void Awake() {
		DontDestroyOnLoad(this);
	}
}
