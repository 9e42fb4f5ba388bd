using UnityEngine;
using System.Collections;

using System.Collections.Generic;


public class PrepareLoad : MonoBehaviour {

	public string m_nextScene;
	
	IEnumerator Start()
	{
		// Loads the scene additively, so objects in this scene stay loaded.
		AsyncOperation async = Application.LoadLevelAdditiveAsync(m_nextScene);
		yield return async;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
