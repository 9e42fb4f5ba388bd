/*
 * Plays background music, sound effects and voice through AudioSources supplied by callers, and
 * triggers device vibration. Instance returns the live component, first searching the scene and
 * otherwise creating a new GameObject carrying one. Each play method remembers the source it was
 * given, so the toggle properties can later stop that last source, or resume it for BGM. Clips are
 * looked up by name in the "Sounds" asset bundle.
 */
using UnityEngine;
/// <summary>
/// サウンド管理。ただしBGM以外の再生を保証しない。
/// シングルトンクラス
/// </summary>
public class SoundManager : MonoBehaviour {
	/// <summary>
	/// All four flags start on; the switches saved with the language replace them at start.
	/// </summary>
	private bool m_isPlayBgm = true;
	private bool m_isPlayEffect = true;
	private bool m_isPlayVoice = true;
	private bool m_isVibrate = true;
	private AudioSource m_bgm;
	private AudioSource m_voice;
	private AudioSource m_effect;
	private static SoundManager s_instance = null;
	public bool IsPlayBgm{
		get{ return m_isPlayBgm; }
		set{
			m_isPlayBgm = value;
			// Re-enabling resumes the last PlayBGM source with its already assigned clip. Nothing
			// happens if no source was given yet or it is already playing.
			if (!m_isPlayBgm) Stop(m_bgm);
			else Play(m_bgm);
		}
	} 
	public bool IsPlayEffect{
		get{ return m_isPlayEffect; }
		set{
			m_isPlayEffect = value;
			// Re-enabling plays nothing by itself; sound returns with the next PlaySoundEffect
			// call.
			if (!m_isPlayEffect) Stop(m_effect);
		}
	} 
	public bool IsPlayVoice{
		get{ return m_isPlayVoice; }
		set{
			m_isPlayVoice = value;
			if (!m_isPlayVoice) Stop(m_voice);
		}
	} 
	
	public bool IsVibrate{
		get{ return m_isVibrate; }
		set{ m_isVibrate = value; }
	} 

	/// <summary>
	/// シーン切り替えでは破棄しない
	/// </summary>
	void Awake() 
    {
		DontDestroyOnLoad (this);
    }

	/// <summary>
	/// アプリケーションが終了時に呼び出される
	/// </summary>
	void OnApplicationQuit() 
    {
		// インスタンス破棄
		s_instance = null;
	}
	/// <summary>
	/// Clearing the reference makes the next Instance call search or create again.
	/// </summary>
	void OnDestroy(){
		// インスタンス破棄
		s_instance = null;
	}
	
	/// <summary>
	/// シーン中に配置されているかのチェックと、なければ負荷するプロパティ
	/// </summary>
	public static SoundManager Instance
	{
		get 
        {
			// A destroyed Unity object tests false here, so a stale reference falls through to the
			// search.
			if( s_instance) return s_instance;
		
			s_instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
			if (null == s_instance) {
				GameObject managerObject = new GameObject();
				managerObject.name = "SoundManager";
				managerObject.transform.position = new Vector3(0f,0f,0f);
				s_instance = managerObject.AddComponent(typeof(SoundManager)) as SoundManager;
			}

			return s_instance;
        }
    }

	/// <summary>
	///ロード済みのAssetBundleからClipIdに指定されたclipを取得する。
	/// </summary>
	/// <returns>AudioClip。ただし、該当するのがなければ,null</returns>
	/// <param name="clipId">clip名</param>
	public AudioClip GetAudioClip(string clipId){
		AssetBundle ab = AssetManager.instance.GetAsset("Sounds");
		return ResourceLoadManager.Instance.GetObjectFromAB(ab,clipId, typeof(AudioClip)) as AudioClip;
	}
	
	/// <summary>
	/// 効果音再生
	/// </summary>
	public void PlaySoundEffect(AudioSource source,string clipId)
	{
		if(source!=null ){
			// The source is stored even while effects are off, so turning IsPlayEffect off can
			// still stop it.
			m_effect = source;
			if (m_isPlayEffect){
				source.PlayOneShot(GetAudioClip(clipId));
			}
		}
	}
	
	/// <summary>
	///  声再生
	/// </summary>
	public void PlayVoiceEffect(AudioSource source,string clipId)
	{
		if(source!=null){
			m_voice = source;
			source.volume = 10f;
			if (m_isPlayVoice){
				source.PlayOneShot(GetAudioClip(clipId));
			}
		}
	}
	/// <summary>
	///  BGM再生
	/// </summary>
	public void PlayBGM(AudioSource source,string clipId)
	{
		if(source!=null){
			m_bgm = source;
			source.loop = true;
			// The clip and loop flag are set even while BGM is off, so enabling IsPlayBgm later
			// starts this clip.
			source.clip = GetAudioClip(clipId);
			if (m_isPlayBgm){
				source.Play();
			}
		}	
	}
	
	/// <summary>
	///  オーディオ再生停止
	/// </summary>
	public void Stop(AudioSource source)
	{
		if(source!=null){
			source.Stop();
		}
	}
	
	/// <summary>
	///  指定するClipを再生
	/// </summary>
	public void Play(AudioSource source,string clipId)
	{
		// Already playing sources are left alone, so their clip is never swapped mid-play.
		if(source!=null && !source.isPlaying){
			source.clip = GetAudioClip(clipId);
			source.Play();
		}
	}
	
	/// <summary>
	///  再生
	/// </summary>
	public void Play(AudioSource source)
	{
		if(source!=null && !source.isPlaying){
			source.Play();
		}
	}

	/// <summary>
	///  バイブレーション
	/// </summary>
	public void Vibrate()
	{
		if(m_isVibrate){
			Handheld.Vibrate();
		}
	}	
}
