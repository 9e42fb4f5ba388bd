using UnityEngine;

public class TestBtn : MonoBehaviour {

	public BTButton btn;
	
	// Use this for initialization
	void Start () {
		btn.AddInputDelegate(new EZInputDelegate(TestDel));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void TestDel(ref POINTER_INFO ptr) {
		// Taps made while more than one finger touches the screen return early here.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && Input.touchCount > 1 ){
			return ;
		}
	}
}
