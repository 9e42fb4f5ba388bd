using UnityEngine;
using System.Collections;

public class AssetBundleTest : MonoBehaviour {
	
	private string assetRootDir;
	private string url; 
	
	// Use this for initialization
	void Start () {
		Caching.CleanCache ();
		
#if UNITY_IPHONE
		assetRootDir = "AssetBundles/iOS/";
#else
        assetRootDir = "AssetBundles/Android/";
#endif
		url = "file://" + System.IO.Path.Combine(Application.dataPath, assetRootDir +
					"TestEarth.unity3d");		
		StartCoroutine("load");
	}

	IEnumerator load()
	{
		WWW www = WWW.LoadFromCacheOrDownload (url, 1);
		
		yield return www;
		
		// Load and retrieve the AssetBundle
		AssetBundle bundle = www.assetBundle;
		guiTexture.texture = bundle.Load("earth", typeof(Texture2D)) as Texture2D;
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
