// A plain stand-in for the AssetBundleManager plug-in, written from this project's calls:
// downloads a bundle through the engine's WWW once per URL and version, and keeps it.
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class AssetBundleManager {
	
	static readonly Dictionary<string, AssetBundle> s_bundles = new Dictionary<string, AssetBundle>();
	
	static AssetBundleManager() {
		Player.OnReset += s_bundles.Clear;
	}
	
	public static AssetBundle getAssetBundle(string url, int version) {
		AssetBundle bundle;
		s_bundles.TryGetValue(url + "@" + version, out bundle);
		return bundle;
	}
	
	public static IEnumerator downloadAssetBundle(string url, int version) {
		if (getAssetBundle(url, version) != null) yield break;
		
		WWW www = WWW.LoadFromCacheOrDownload(url, version);
		yield return www;
		
		if (www.error != null) {
			Debug.LogError("Download of " + url + " failed: " + www.error);
		} else {
			s_bundles[url + "@" + version] = www.assetBundle;
		}
	}
}
