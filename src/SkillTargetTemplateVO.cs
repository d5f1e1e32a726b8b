/// <summary>
/// Serializable all-int targeting row: type, count, specialEffect and cast range, center, radius
/// and angle.
/// </summary>
[System.Serializable]
public class SkillTargetTemplateVO
{
	public int targetId;
	public int targetType;
	public int targetNum;
	public int specialEffect;
	public int castRange;
	public int castCenter;
	public int castRadius;
	public int castAngle;
}
