/*
 * Gives game objects a shared base: Awake attaches and sets up an AudioSource, and two lookups
 * turn a unit type constant into an attack effect type and an attack sound ID. Start, Update and
 * ApplyAttackDamage are empty virtual methods here, so any further behaviour has to come from a
 * derived class.
 */
using UnityEngine;

/// <summary>
/// 베이스 오처트
/// </summary>
public class BaseObject : MonoBehaviour 
{
	//	-------------------------
	//	Field (다른 클래스에서 사용하는 변수)
	//	-------------------------	
	
	//	-------------------------
	//	Field (클래스 내부에서 사용하는 변수)
	//	-------------------------

	//	-------------------------
	//	Property (외부 인터페이스)
	//	-------------------------

	protected virtual void Awake()
	{
		//	오디오 
		gameObject.AddComponent<AudioSource>();
		// The audio shortcut returns the AudioSource added on the line above, so that component
		// must be added first; sound then plays only on request and fades linearly with distance.
		audio.playOnAwake = false;
		audio.rolloffMode = AudioRolloffMode.Linear;
	}

	// Use this for initialization
	protected virtual void Start () 
	{
	}
		
	// Update is called once per frame
	protected virtual void Update () 
	{
	}

	//	--------------------------------------
	//	public Method
	//	--------------------------------------
	/// <summary> 유닛 타입에 따른 공격 이펙트 타입 리턴 </summary>
	public int GetAttackEffectType(int unitType)
	{
		// Stays 0 for any unit type not listed below, so an unknown type yields effect type 0
		// rather than an error.
		int attackEffectType = 0;
		switch (unitType) 
		{
			case Constant.SOLDIER:
			case Constant.LANCER:
			case Constant.LANCEMASTER:
			case Constant.WARRIOR:
			case Constant.SWORDMASTER:
				attackEffectType = Constant.EFFECT_UNIT_COMMON_ATTACK1;
				break;
			case Constant.ARCHER:
			case Constant.MARKER:
			case Constant.SNIPER:
			case Constant.DUALSHOOTER:
			case Constant.WILDSHOOTER:
				attackEffectType = Constant.EFFECT_UNIT_COMMON_ATTACK2;
				break;
			case Constant.MAGE:
			case Constant.MAGICIAN:
			case Constant.SORCERER:
				attackEffectType = Constant.EFFECT_UNIT_COMMON_ATTACK3;
				break;
			case Constant.WIZARD:
			case Constant.SAGE:
				attackEffectType = Constant.EFFECT_UNIT_COMMON_ATTACK6;
				break;
			case Constant.DEFENDER:
				attackEffectType = Constant.EFFECT_UNIT_COMMON_ATTACK8;
				break;
			case Constant.WITCH:
				attackEffectType = Constant.EFFECT_UNIT_COMMON_ATTACK7;
				break;
			// SUMMONER and SAMSON have their own cases but reuse the mage group's and the archer
			// group's effect types.
			case Constant.SUMMONER:
				attackEffectType = Constant.EFFECT_UNIT_COMMON_ATTACK3;
				break;
			case Constant.SAMSON:
				attackEffectType = Constant.EFFECT_UNIT_COMMON_ATTACK2;
				break;
			case Constant.ASSASSIN:
				attackEffectType = Constant.EFFECT_UNIT_COMMON_ATTACK9;
				break;
		}
		
		return attackEffectType;
	}

	/// <summary> 유닛 타입에 따른 공격 이펙트 사운드 ID 리턴 </summary>
	public string GetAttackSoundID(int unitType)
	{
		// Stays null for any unit type not listed, so a caller that plays the returned ID has to
		// handle null.
		string attackSoundID = null;
		switch (unitType) 
		{
			case Constant.SOLDIER:
			case Constant.LANCER:
			case Constant.LANCEMASTER:
			case Constant.WARRIOR:
			case Constant.SWORDMASTER:
			// The sound groups differ from the effect groups: DEFENDER and ASSASSIN share the
			// soldier sound although their effect types are distinct.
			case Constant.DEFENDER:
			case Constant.ASSASSIN:
				attackSoundID = AudioClipIDs_.Attacked_Soldier;
				break;
			case Constant.ARCHER:
			case Constant.MARKER:
			case Constant.SNIPER:
			case Constant.DUALSHOOTER:
			case Constant.WILDSHOOTER:
			case Constant.SAMSON:
				attackSoundID = AudioClipIDs_.Attacked_Archer;
				break;
			case Constant.WIZARD:
			case Constant.SAGE:
				attackSoundID = AudioClipIDs_.Attacked_Wizard;
				break;
			case Constant.MAGE:
				attackSoundID = AudioClipIDs_.Attacked_Mage;
				break;
			case Constant.MAGICIAN:
			case Constant.SORCERER:
			case Constant.WITCH:
			case Constant.SUMMONER:
				attackSoundID = AudioClipIDs_.Attacked_Magician;
				break;

		}
		
		return attackSoundID;
	}

	/// <summary> 유닛 공격 이펙트 타입에 따라 공격력 추가 </summary>
	public virtual void ApplyAttackDamage(int attackEffectType)
	{
	}
}
