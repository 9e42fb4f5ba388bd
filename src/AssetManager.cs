/*
 * Keeps one asset bundle manager alive across scenes and turns scene names or asset paths into
 * bundle URLs under the application's assets folder. Awake loads six newline-separated text
 * resources into a table of asset lists keyed by name. DownloadAssets picks one list, or one built
 * gallery path, per scene and downloads each entry in turn. GetAsset and DownloadAsset build a
 * single URL from a slash path. All of them pass the same version to AssetBundleManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AssetManager : MonoBehaviour {
	
	private static AssetManager s_instance = null;
	
	private Object m_asset;
	
	private string m_urlHost;
	private string m_assetRootDir;
	
	private int m_assetVersion;
	
	/// <summary>
	/// Maps a list name to the non-empty lines of the matching Resources text file; it is filled
	/// once in Awake and only read afterwards.
	/// </summary>
	private Dictionary<string, string[]> m_assetListTBL = new Dictionary<string, string[]>();
	
	public string UrlHost {
		get {
			return this.m_urlHost;
		}
	}
	
	public int AssetVersion {
		get {
			return this.m_assetVersion;	
		}
	}
	
	/// <summary>
	/// Reuses an AssetManager already in the scene, otherwise creates a GameObject to host one, and
	/// caches the result in s_instance.
	/// </summary>
	public static AssetManager instance {
		get {
			if (null == s_instance) {
				s_instance = FindObjectOfType(typeof(AssetManager)) as AssetManager;
				
				if (null == s_instance) {
					s_instance = new GameObject("AssetManager").AddComponent<AssetManager>();
				}
			}
			return s_instance;
		}
	}
		
	// Use this for initialization
	private void Awake() {
		// Survives scene loads so the cached instance and the asset list table stay valid between
		// scenes.
		DontDestroyOnLoad(this);
		this.m_assetRootDir = "mnt/sdcard/...";
		// A jar:file URL into the application package's assets folder; every URL built below is
		// this prefix followed by an asset file name.
		this.m_urlHost = "jar:file://" + Application.dataPath + "!/assets/";
		this.m_assetVersion = 1;
		
		// Each key may be added only once, because Dictionary.Add throws on a duplicate. Each
		// resource must exist, since ReadDataFile reads the loaded asset's text directly.
		this.m_assetListTBL.Add("Collection Data_thumb", ReadDataFile("AssetList/Collection Data_thumb"));
		this.m_assetListTBL.Add("Collection Data_image", ReadDataFile("AssetList/Collection Data_image"));
		this.m_assetListTBL.Add("Help Data", ReadDataFile("AssetList/Help Data"));
		this.m_assetListTBL.Add("Sounds", ReadDataFile("AssetList/Sounds"));
		this.m_assetListTBL.Add("Stage", ReadDataFile("AssetList/Stage"));
		this.m_assetListTBL.Add("LoadingImages", ReadDataFile("AssetList/LoadingImages"));
		
	}
	
	private void Start() {
	}
	

	
	/// <summary>
	/// Returns null for an unknown key instead of throwing.
	/// </summary>
	private string[] GetAssetList(string key) {
		string [] assets = null;
		
		this.m_assetListTBL.TryGetValue(key, out assets);
		return assets;
	}
	
	
	/// <summary>
	/// Splitting on both CR and LF with RemoveEmptyEntries gives one entry per line for either line
	/// ending; for example "a\r\nb\r\n" becomes {"a","b"}. A missing or non-text resource makes the
	/// as-cast yield null.
	/// </summary>
	private string[] ReadDataFile(string filePath) {
	
		TextAsset textAsset = Resources.Load(filePath) as TextAsset;
		string[] split = { "\r", "\n" };
		return textAsset.text.Split(split, System.StringSplitOptions.RemoveEmptyEntries);
			
	}

		
	public IEnumerator DownLoadAll() {
		yield return null;
	}
	
	/// <summary>
	/// Run as a coroutine and yield on it; it finishes only after every listed bundle has been
	/// requested in order.
	/// </summary>
	public IEnumerator DownloadAssets(string sceneName) {
		string url = null;
		int version = this.m_assetVersion;

		string[] assetList = null;
		
		if (sceneName.Equals("collection") ) {
			assetList = GetAssetList("Collection Data_thumb");
		} else if (sceneName.Equals("collection_view")) {
			// When IsCollection is false, assetList stays null and nothing is downloaded.
			if (GameManager.instance.IsCollection) {
				int ImageNo = GameManager.instance.GalleryImageNo;
				// D2 pads to two digits. For example, GalleryImageNo 7 gives "/Collection
				// Data/image/07.unity3d", which the next line turns into "^Collection
				// Data^image^07.unity3d", the same flat form that GetAsset builds.
				assetList = new string[]{"/Collection Data/image/" + string.Format("{0:D2}", ImageNo) + ".unity3d"};
				
				assetList[0] = assetList[0].Replace("/", "^");
			}
		} else if (sceneName.Equals("help") ) {
			assetList = GetAssetList("Help Data");
		} else if (sceneName.Equals("stage") ) {
			
			string[] stage = GetAssetList("Stage");
			// Copies the cached list into a new array, so the table entry itself is never handed
			// out.
			List<string> tempList = new List<string>();
			
			foreach (string data in stage) {
				tempList.Add(data);	
			}
			
			assetList = tempList.ToArray();
		} else if (sceneName.Equals("logo")) {
			assetList = GetAssetList("Sounds");	
		} else if (sceneName.Equals("main_menu")) {
			assetList = GetAssetList("LoadingImages");
		} else {
			assetList = null;
		}
		
		
		// For an unmatched scene name, or a gallery view outside collection mode, the coroutine
		// yields one empty frame and downloads nothing.
		if (assetList == null) {
			yield return null;	
		} else {
			foreach (string assetPath in assetList) {
				url = this.m_urlHost + assetPath;
				
				Debug.Log("URL : " + url);
				// Waiting on each download before starting the next keeps downloads sequential.
				yield return StartCoroutine(AssetBundleManager.downloadAssetBundle(url, version));
			}
		}
	}
	
	public AssetBundle GetAsset(string path) {
		// The path must leave out the extension. For example, "Collection Data/thumb/01" becomes
		// UrlHost + "Collection Data^thumb^01.unity3d". Entries in the list files are appended
		// exactly as written.
		string url = this.m_urlHost + path.Replace("/", "^") + ".unity3d";
		return AssetBundleManager.getAssetBundle(url, this.m_assetVersion);
	}
	
	public IEnumerator DownloadAsset(string path) {
		
		string url = this.m_urlHost + path.Replace("/", "^") + ".unity3d";
		
		Debug.Log("URL : " + url);
		yield return StartCoroutine(AssetBundleManager.downloadAssetBundle(url, this.m_assetVersion));
	}
}
