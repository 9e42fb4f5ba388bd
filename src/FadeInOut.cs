using UnityEngine;
using System.Collections;

/// <summary>
/// Full-screen overlay. FadeOut ramps alpha from 0 to 1, and FadeIn ramps it from 1 to 0.
/// </summary>
public class FadeInOut : MonoBehaviour {

	public tk2dSprite sprite;
	public float animationTime;

	// Use this for initialization
	void Start () 
	{
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0);
		sprite.GetComponent<MeshRenderer>().enabled = false;
	}
	
	public void FadeOut() 
	{
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0);
		sprite.GetComponent<MeshRenderer>().enabled = true;
		StartCoroutine (AlphaAnimation (false));
	}
	
	public void FadeIn()
	{
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1);
		sprite.GetComponent<MeshRenderer>().enabled = true;
		StartCoroutine (AlphaAnimation (true));
	}

	public void FadeHide()
	{
		sprite.GetComponent<MeshRenderer>().enabled = false;
	}
	
	public void FadeShow()
	{
		sprite.GetComponent<MeshRenderer>().enabled = true;
	}

	public void SetAlpha(float alpha)
	{
		sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,alpha);
	}

	IEnumerator AlphaAnimation( bool fadeIn ) 
	{
		int alphaCount = 0;
		// Ten steps per second of animationTime. For 0.5 that is 5 steps of 0.2 alpha, each
		// waiting 0.1 s, 0.5 s in all. Below 0.1 the count is 0 and the loop never runs.
		int totalFrame = (int)(animationTime * 10);
		
		float interval = 1f/totalFrame;
		
		while(alphaCount < totalFrame)
		{
			if( fadeIn )
				sprite.color -= new Color( 0, 0, 0, interval );
			else
				sprite.color += new Color( 0, 0, 0, interval );
			
			alphaCount++;
			yield return new WaitForSeconds(animationTime / totalFrame);
		}
	}

}
