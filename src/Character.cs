namespace Datas
{
	/// <summary>
	/// Character groups by unit number (the same numbers as UnitType_, bosses as 1000 + monster
	/// number) and the kinds of resource a character has.
	/// </summary>
	public class Character
	{
		public enum egroup
		{
			SOLDIER = 1,
			LANCE = 2,
			LANCE_1 = 3,
			WARRIOR = 4,
			WARRIOR_1 = 5,
			ARCHER = 6,
			ARCHER_2 = 7,
			ARCHER_3 = 8,
			ARCHER_0 = 9,
			ARCHER_1 = 10,
			MAGE = 11,
			MAGE_3 = 12,
			MAGE_4 = 13,
			MAGE_1 = 14,
			MAGE_2 = 15,
			SUPPORT = 16,
			SUPPORT_1 = 17,
			SUPPORT_2 = 18,
			SUPPORT_0 = 20,
			ENT = 1013,
			IFRIT = 1016,
			ICEBAT = 1019,
			LICHKING = 1022
		}

		public enum ClassCharacter
		{
			Unit = 1,
			Illust = 2,
			Illust2 = 3,
			Preview = 4
		}
	}
}
