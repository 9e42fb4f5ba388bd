/*
 * Fades a packed sprite's alpha each frame: up toward 0.5 while AlphaMode is 0, and down toward 0
 * otherwise.
 */
using UnityEngine;

public class MagicZone : MonoBehaviour {
	PackedSprite sprite;
	int m_alphaMode;
	
	public int AlphaMode{
		get{ return m_alphaMode; }
		set{ m_alphaMode = value; }
	} 

	// Use this for initialization
	void Start () 
	{
		m_alphaMode = 0;
		sprite = GetComponent<PackedSprite>();
		float r,g,b,a;
		r = sprite.Color.r;
		g = sprite.Color.g;
		b = sprite.Color.b;
		a = sprite.Color.a;
		sprite.Color = new Color(r, g, b, 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// At 0.007 per frame, fading in from 0 takes 72 frames and stops at about 0.504.
		if (m_alphaMode == 0) {
			if( sprite.Color.a < 0.5f )
				sprite.Color += new Color(0, 0, 0, 0.007f);
		}else {
			if(sprite.Color.a > 0.0f)
				sprite.Color -= new Color(0, 0, 0, 0.007f);
		}
	}

}
