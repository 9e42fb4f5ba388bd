/// <summary>
/// A skill with its texts and level rows; Description holds {0}.. for the values of a level.
/// </summary>
public class SkillData : LeveledData<SkillLevelData>
{
	public SkillData(int number, string nameCN, string nameTW, string nameEN,
	                 string descriptionCN, string descriptionTW, string descriptionEN)
		: base(number, nameCN, nameTW, nameEN, descriptionCN, descriptionTW, descriptionEN)
	{
	}

	protected override int LevelOf(SkillLevelData levelData) { return levelData.Level; }
}
