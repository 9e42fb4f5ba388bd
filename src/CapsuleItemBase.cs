using UnityEngine;

/// <summary>
/// Base of the capsule item objects placed on the map: the item number (its data) and the sound
/// it plays, both set by CapsuleItemIcon right after creating it.
/// </summary>
public class CapsuleItemBase : MonoBehaviour
{
	public int ItemNo { get; set; }
	public string SoundIndex { get; set; }

	protected virtual void Awake()
	{
		//	오디오
		gameObject.AddComponent<AudioSource>();
		audio.playOnAwake = false;
		audio.rolloffMode = AudioRolloffMode.Linear;
	}
}
