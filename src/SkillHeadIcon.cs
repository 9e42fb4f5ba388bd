using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillHeadIcon : MonoBehaviour {
	
	public tk2dSprite sprite;
	public float animationTime;
	Vector3 originalPos;

	void Start () {

		float r = sprite.color.r;
		float g = sprite.color.g;
		float b = sprite.color.b;
		float a = sprite.color.a;
		// Starts fully transparent and remembers the spawn position so each run rises from the
		// same place.
		sprite.color = new Color(r, g, b, 0);
		originalPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	}
	
	void Update () {
	
	}
	
	public void RunAnimation()
	{
		sprite.GetComponent<MeshRenderer>().enabled = true;
		
		float r = sprite.color.r;
		float g = sprite.color.g;
		float b = sprite.color.b;
		float a = sprite.color.a;
		sprite.color = new Color(r, g, b, 0);
		
		Vector3 pos = new Vector3(transform.position.x, transform.position.y + 10, transform.position.z);
		iTween.MoveTo(this.gameObject, iTween.Hash ("position", pos, "speed", 10f, "easetype", iTween.EaseType.linear));
		
		StartCoroutine(AlphaAnimation());
	}
	
	IEnumerator AlphaAnimation()
	{
		int alphaCount = 0;
		// Takes animationTime * 10 steps, fading in for half and out for the rest, each step
		// animationTime/totalFrame seconds. Example: 1s gives 10 steps of 0.2 alpha and 0.1s each.
		// animationTime must be at least 0.2 so halfFrame is not 0.
		int totalFrame = (int)(animationTime * 10f);	
		int halfFrame = totalFrame/2;
		float interval = 1f/halfFrame;
		while(alphaCount < totalFrame)
		{
			if(alphaCount < halfFrame)
			{
				sprite.color += new Color(0f, 0f, 0f, interval);
			}
			else
			{
				sprite.color -= new Color(0f, 0f, 0f, interval);
			}

			alphaCount++;
			
			yield return new WaitForSeconds(animationTime / totalFrame);
		}

		transform.position = originalPos;
		sprite.GetComponent<MeshRenderer>().enabled = false;
	}
}
