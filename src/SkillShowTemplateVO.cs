/// <summary>
/// Serializable all-int row per showId: three numbered showHeroId and pos pairs, then hero type,
/// manua, target id and target type.
/// </summary>
[System.Serializable]
public class SkillShowTemplateVO
{
	public int showId;
	public int showHeroId_1;
	public int pos_1;
	public int showHeroId_2;
	public int pos_2;
	public int showHeroId_3;
	public int pos_3;
	public int showHeroType;
	public int showManuaId;
	public int showTargetId;
	public int showTargetType;
}
