/*
 * Waits for the "logo" assets to load, pauses 2.3 seconds, then loads the title scene. Update
 * plays the attached audio once, on the first frame when no level is loading.
 */
using UnityEngine;
using System.Collections;

public class Logo : MonoBehaviour {
	
	private bool m_isWelcome = false;

	// Use this for initialization
	IEnumerator Start () {
		yield return StartCoroutine("Next");
	}
	
	void Update() {
		if (!Application.isLoadingLevel && !m_isWelcome) {
			audio.Play();
			m_isWelcome = true;
		}
	}
	
	IEnumerator Next () {
		yield return StartCoroutine(GameManager.instance.LoadAssets("logo"));
		
		yield return new WaitForSeconds(2.3f);
		
		Application.LoadLevel("title");
		Debug.Log("load title");
	}
}
