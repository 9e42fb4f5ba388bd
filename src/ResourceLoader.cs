using UnityEngine;

public class ResourceLoader : MonoBehaviour {
	
	/// <summary>
	/// Reading Instance here forces GUIResourceManager to be created at startup.
	/// </summary>
	void Start () {
		// Resource Manager Instance 생성 해둔다.	
		// 처음 코드에 추가하여야 Instance가 정상적으로 생성되지 않아서 에러가 발생하지 않음.
		GUIResourceManager gr = GUIResourceManager.Instance;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
