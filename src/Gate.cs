/*
 * A trigger that handles mob-tagged colliders reaching the gate. For a Monster, it fires the
 * gate's "OnAttacked" FSM event, plays a sound, vibrates and lowers the stage's gate life. It
 * calls game over once life is zero or less.
 */
using UnityEngine;

public class Gate : MonoBehaviour {

	public PlayMakerFSM behavior;
	string m_soundIndex;
	
	private void Awake()
	{
		gameObject.AddComponent<AudioSource>();
		audio.playOnAwake = false;
		audio.rolloffMode = AudioRolloffMode.Linear;
	}

	void Start () 
	{
		m_soundIndex = "ac@18";
	}
	
	private void OnTriggerEnter(Collider col)
	{
		GameObject target = col.gameObject;
		string targetTag = target.tag;
		int monsterType = 0;

		if(target != null && targetTag.Equals("mob") == true)
		{
			Monster monster = target.GetComponent<Monster>();
			if( monster != null)
			{
				monsterType = monster.Type;
				this.behavior.Fsm.Event("OnAttacked");
				SoundManager.Instance.PlaySoundEffect(audio, m_soundIndex);
				SoundManager.Instance.Vibrate();
				// Life drops only while it is positive. A boss sets it straight to 0, and any
				// other monster takes off 1.
				if(StageManager.Instance.CurrentGateLife > 0)
				{
					if(monsterType == MonsterType_.Boss)
						StageManager.Instance.CurrentGateLife = 0;
					else
						StageManager.Instance.CurrentGateLife--;
				}
			}
			
			// This check runs for every mob-tagged collider, including ones without a Monster
			// component.
			if(StageManager.Instance.CurrentGateLife <= 0)
				StageManager.Instance.OnGameOver();
		}
	}
}
