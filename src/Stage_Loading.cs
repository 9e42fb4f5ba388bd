/*
 * Shows a random loading image, waits for the stage assets to load, then preloads the stage
 * resources and loads the stage scene.
 */
using UnityEngine;
using System.Collections;

public class Stage_Loading : MonoBehaviour {
	int m_imageNo;
	
	bool m_isLoadCompleted=false;
	
	void Awake() {
		// With int arguments, Random.Range excludes the maximum, so the image name is "1" through
		// "7".
		m_imageNo = Random.Range(1, 8);
	}
	// Use this for initialization
	IEnumerator Start () {
		Texture2D texture = AssetManager.instance.GetAsset("LoadingImages").Load(m_imageNo.ToString(), typeof(Texture2D)) as Texture2D;
		if (texture) {
			GameObject image = BoltUtil.CretateSimpleSprite(texture, false).gameObject;
			
			image.layer = LayerType.FixedUI;
			image.transform.parent = transform;
			image.transform.localPosition = new Vector3(0, 0.5f, 0);

		}else {
			Debug.LogError("texture '"+m_imageNo.ToString()+"'can't be found");
		}
		// The scene switch starts only after this asset load finishes.
		yield return StartCoroutine(GameManager.instance.LoadAssets("stage"));
		
		if (!m_isLoadCompleted) {
			ResourceLoadManager.Instance.PreLoadResource(SceneNumber_.Stage);
			Application.LoadLevel("stage");
			m_isLoadCompleted=true;
			
		}
	}

	
	// Update is called once per frame
	void Update () {		
		
	}
}
