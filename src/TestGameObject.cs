using UnityEngine;

public class TestGameObject : MonoBehaviour {
		
	/// <summary>
	/// This field hides Component.gameObject, so inside this class gameObject means the assigned
	/// object, not the owner.
	/// </summary>
	public GameObject gameObject;
	
	// Use this for initialization
	void Start () {		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
