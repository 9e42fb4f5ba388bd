/// <summary>
/// A unit upgrade line (ConstUnitUpgradeType: sword, bow, magic, discount) with its texts and
/// level rows from 0 (no upgrade) up.
/// </summary>
public class UpgradeData : LeveledData<UpgradeLevelData>
{
	public UpgradeData(int number, string nameCN, string nameTW, string nameEN,
	                   string descriptionCN, string descriptionTW, string descriptionEN)
		: base(number, nameCN, nameTW, nameEN, descriptionCN, descriptionTW, descriptionEN)
	{
	}

	protected override int LevelOf(UpgradeLevelData levelData) { return levelData.Level; }
}
