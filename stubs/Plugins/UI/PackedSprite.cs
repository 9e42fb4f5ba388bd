// A plain stand-in for the UI plug-in's animated sprite, written from this project's calls.
using UnityEngine;

/// <summary>Plays its named animations on the game clock; one that does not loop calls the complete delegate at its end.</summary>
public class PackedSprite : AutoSpriteBase
{
	public TextureAnim[] animations = new TextureAnim[0];

	AnimCompleteDelegate m_animComplete;
	TextureAnim m_anim;
	float m_time;

	public void SetAnimCompleteDelegate(AnimCompleteDelegate del)
	{
		m_animComplete = del;
	}

	public void DoAnim(string name)
	{
		m_anim = null;
		foreach (TextureAnim anim in animations)
		{
			if (anim.name == name)
				m_anim = anim;
		}
		m_time = 0f;
	}

	protected virtual void Update()
	{
		if (m_anim == null)
			return;
		m_time += Time.deltaTime;
		if (m_time < m_anim.Length)
			return;
		if (m_anim.loop)
		{
			m_time -= m_anim.Length;
			return;
		}
		m_anim = null;
		if (m_animComplete != null)
			m_animComplete(this);
	}
}
