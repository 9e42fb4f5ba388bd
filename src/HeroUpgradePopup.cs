using UnityEngine;

/// <summary>
/// The heroes page of the upgrade scene: each hero's name, and for a hero not yet scouted the
/// scout button of its offer. Init refreshes the page, e.g. after a scout.
/// </summary>
public class HeroUpgradePopup : MonoBehaviour
{
	public SpriteText[]	m_heroNames;
	public GameObject[]	m_scoutBtnObjects;

	// 영웅 번호와 스카우트 상품 번호 (기본 영웅 16은 상품 없음)
	private int[] m_heroNumbers = { UnitType_.Defender, UnitType_.Witch, UnitType_.Assassin, UnitType_.Summoner };
	private int[] m_scoutItemNumbers = { 0, 32, 33, 71 };

	void Start()
	{
		Init();
	}

	public void Init()
	{
		GameObject.Find("Carry Money").GetComponent<CarryMoney>().UpdateMoney();

		for (int i = 0; i < m_heroNumbers.Length; i++)
		{
			m_heroNames[i].Text = DataManager.Instance.GetUnitData(m_heroNumbers[i]).Name;

			bool locked = !GameManager.instance.SearchUnlockHero(m_heroNumbers[i]);
			m_scoutBtnObjects[i].SetActiveRecursively(locked);
			if (locked)
				m_scoutBtnObjects[i].GetComponent<ScoutHeroButton>().UpdateInfo(m_scoutItemNumbers[i]);
		}
	}
}
