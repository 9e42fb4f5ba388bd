/*
 * Shows a hit effect when an object named "archer_hero_arrow" enters its trigger, then destroys
 * both the effect and this object once the effect's animation completes.
 */
using UnityEngine;

public class SkillAttackTargetPoint : MonoBehaviour {

	GameObject attackedEffect;
	int actionArrowCount;
	
	Collider collider;

	void Start () {
		actionArrowCount = 0;
	}
	
	void Update () {
	
	}
	
	private void OnTriggerEnter(Collider col) 
	{
		if(col.gameObject.name.Equals("archer_hero_arrow"))
		{
			attackedEffect = Object.Instantiate(Resources.Load ("Objects/attacked_effect", typeof (GameObject))) as GameObject;
			attackedEffect.name = "attacked_effect";
			attackedEffect.transform.parent = transform;
			attackedEffect.transform.localPosition = new Vector3(0f, 0f, -1f);
			PackedSprite attackEffectSprite = attackedEffect.transform.GetComponent<PackedSprite>();
			attackEffectSprite.Hide(false);
			attackEffectSprite.SetAnimCompleteDelegate(AttackedEffectCompleteDelegate);
			attackEffectSprite.DoAnim("archer_hero");
		}
	}

	/// <summary>
	/// Runs when the "archer_hero" clip ends; destroying gameObject removes this target point, so
	/// it handles only one completed hit.
	/// </summary>
	private void AttackedEffectCompleteDelegate(SpriteBase sprt) 
	{
		Destroy(attackedEffect);
		Destroy(gameObject);
	}
}
