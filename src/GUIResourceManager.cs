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
	
	/// <summary>
	/// A copy of the prefab that ResourceLoadManager holds under the key; null when the key has no
	/// prefab.
	/// </summary>
	public GameObject CreateObject(string key) {
		GameObject template = ResourceLoadManager.Instance.GetResourceGameObject(key);
		if (template == null)
			return null;
		return (GameObject)Instantiate(template);
	}
	
	public GameObject CreateObject(string key, Vector3 position) {
		GameObject obj = CreateObject(key);
		obj.transform.position = position;
		return obj;
	}
	
	/// <summary>
	/// The illustration of a unit (or boss) number; null for one without an illustration.
	/// </summary>
	public GameObject CreateUnitIllust(int unitType) {
		return CreateObject(ResourceLoadManager.Instance.GetUnitResourceKey(unitType, (int)Datas.Character.ClassCharacter.Illust));
	}
}
