using UnityEngine;

public class TestSprite : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The as-cast gives null if nothing at this Resources path loads as a Texture2D.
		Texture2D texture = Resources.Load("test/photo 1", typeof(Texture2D)) as Texture2D;
		SimpleSprite image = BoltUtil.CretateSimpleSprite(texture, false);
		
		image.transform.position = new Vector3(0, 0, -10);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
