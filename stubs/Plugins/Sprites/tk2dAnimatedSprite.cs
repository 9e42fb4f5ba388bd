// A plain stand-in for the sprite plug-in's animated sprite, written from this project's calls.
using UnityEngine;

/// <summary>A named clip: frames at fps, looping or played once.</summary>
[System.Serializable]
public class tk2dSpriteAnimationClip
{
	public string name;
	public int frames = 1;
	public float fps = 30f;
	public bool loop;

	public float Length
	{
		get { return frames / fps; }
	}
}

/// <summary>
/// Plays its clips (data of its object) on the game clock. Play() plays the default clip; a clip
/// that does not loop calls animationCompleteDelegate when it ends.
/// </summary>
public class tk2dAnimatedSprite : tk2dSprite
{
	public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId);

	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
	public int defaultClipId;
	public AnimationCompleteDelegate animationCompleteDelegate;

	int m_clipId = -1;
	float m_time;
	bool m_playing;

	public tk2dSpriteAnimationClip CurrentClip
	{
		get { return m_clipId >= 0 ? clips[m_clipId] : null; }
	}

	public void Play()
	{
		PlayClip(defaultClipId);
	}

	public void Play(string name)
	{
		for (int i = 0; i < clips.Length; i++)
		{
			if (clips[i].name == name)
			{
				PlayClip(i);
				return;
			}
		}
		Debug.LogError("tk2dAnimatedSprite " + this.name + ": no clip named " + name);
	}

	void PlayClip(int clipId)
	{
		m_clipId = clipId;
		m_time = 0f;
		m_playing = true;
	}

	public void Stop()
	{
		m_playing = false;
	}

	public void SetFrame(int frame)
	{
		if (CurrentClip != null)
			m_time = frame / CurrentClip.fps;
	}

	protected virtual void Update()
	{
		if (!m_playing)
			return;
		tk2dSpriteAnimationClip clip = clips[m_clipId];
		m_time += Time.deltaTime;
		if (m_time < clip.Length)
			return;
		if (clip.loop)
		{
			m_time -= clip.Length;
			return;
		}
		m_playing = false;
		if (animationCompleteDelegate != null)
			animationCompleteDelegate(this, m_clipId);
	}
}
