using UnityEngine;

public class StageLoder : MonoBehaviour {
	bool m_isLoadCompleted=false;
	void Awake(){
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {		
		// The flag stops LoadLevel from being issued again on later frames while the "stage" level
		// loads.
		if (!Application.isLoadingLevel && !m_isLoadCompleted) {
			ResourceLoadManager.Instance.PreLoadResource(SceneNumber_.Stage);
			Application.LoadLevel("stage");
			m_isLoadCompleted=true;

		}
		
	}
}
