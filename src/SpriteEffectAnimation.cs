using UnityEngine;

public class SpriteEffectAnimation : MonoBehaviour {

	public tk2dAnimatedSprite sprite;
	public string animationName;
	public bool isAnimEndHide;

	// Use this for initialization
	void Start () {
		// Hidden until PlayEffect. With isAnimEndHide it hides when the clip ends; otherwise it
		// stays visible until StopEffect.
		sprite.GetComponent<MeshRenderer>().enabled = false;
		if(isAnimEndHide == true)		// 에니메이션이 끝나면 히든 처리할때
		{
			sprite.animationCompleteDelegate = EffectCompleteDelegate;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// 이펙트를 보여준다. / 실행
	/// </summary>
	public void PlayEffect(){		
		sprite.GetComponent<MeshRenderer>().enabled = true;
		sprite.Play(animationName);
	}
	
	public void StopEffect(){
		sprite.GetComponent<MeshRenderer>().enabled = false;
		sprite.Stop();
	}

	private void EffectCompleteDelegate(tk2dAnimatedSprite sprite, int clipId) 
	{
		sprite.GetComponent<MeshRenderer>().enabled = false;
	}
}
