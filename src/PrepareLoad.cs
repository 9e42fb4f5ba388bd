using UnityEngine;
using System.Collections;

using System.Collections.Generic;


public class PrepareLoad : MonoBehaviour {

	public string m_nextScene;
	
	IEnumerator Start()
	{
		// Loads the scene additively, so objects in this scene stay loaded.
		yield return Application.LoadLevelAdditiveAsync(m_nextScene);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
