/*
 * Demonstrates ExtCoroutine by running a tree of nested coroutines that a set of timers pauses,
 * resumes and finally resets.
 */
using UnityEngine;
using System.Collections;

public class ExtCoroutineSample : MonoBehaviour {

	ExtCoroutine 					extendedCoroutine	= null;

	// Use this for initialization
	void Start () {
		extendedCoroutine = new ExtCoroutine(new CoroutineDelegate(Coroutine_Main),
		                                     new WaitForSeconds(0.5f));
		
		Debug.LogWarning("Set to pause before the start coroutines");
		// Even while paused, the first MoveNext moves None to Ready and returns true; after that
		// it returns true without stepping until Resume.
		extendedCoroutine.Pause();
		
		StartCoroutine(extendedCoroutine);
		
		// It runs from 3 s and holds from 6 s to 9 s. At 12 s, Reset disposes the enumerators and
		// sets the state to None, so the next MoveNext starts Coroutine_Main over.
		Invoke("Resume",3);
		Invoke("Pause",6);
		Invoke("Resume",9);
		Invoke("Reset",12);
	}
	
	void Pause() {
		Debug.LogError("Pause()");
		extendedCoroutine.Pause();
	}

	void Resume() {
		Debug.LogError("Resume()");
		extendedCoroutine.Resume();
	}

	void Reset() {
		Debug.LogError("Reset()");
		extendedCoroutine.Reset();
	}

	IEnumerator Coroutine_Main() {
		
		Debug.LogWarning("Coroutine_Main: Start!");
		
		// Each yielded IEnumerator is pushed onto ExtCoroutine's stack and stepped in place, so
		// these run one after another.
		yield return Coroutine_01();
		yield return Coroutine_02();
		yield return Coroutine_03();
		
		Debug.LogWarning("Coroutine_Main: Finish!");
	}
	
	IEnumerator Coroutine_01() {
		
		int i = 0;
		while(i<5) {
			i++;
			Debug.Log("Coroutine_01: "+i);
			yield return null;
		}
		
		Debug.LogWarning("Coroutine_01: Complete!");
	}
	
	IEnumerator Coroutine_02() {
		
		int i = 0;
		while(i<5) {
			i++;
			Debug.Log("Coroutine_02: "+i);
			yield return null;
		}
		
		Debug.LogWarning("Coroutine_02: Complete!");
	}
	
	IEnumerator Coroutine_03() {
		
		int i = 0;
		while(i<5) {
			i++;
			Debug.Log("Coroutine_03: "+i);
			
			yield return null;
		}
		yield return Coroutine_01();
		yield return Coroutine_02();
		
		Debug.LogWarning("Coroutine_03: Complete!");
	}

}
