/// <summary>
/// Serializable all-int row per skillId: black, release, fly and place times, a type, range,
/// duration, damping and two sound ids.
/// </summary>
[System.Serializable]
public class SkillControlTemplateVO
{
	public int skillId;
	public int blackTime;
	public int releaseTime;
	public int flyTime;
	public int placeTime;
	public int type;
	public int range;
	public int duration;
	public int damping;
	public int hitSoundID;
	public int SoundID;
}
