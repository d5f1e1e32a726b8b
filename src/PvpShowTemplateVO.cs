/// <summary>
/// Serializable all-int row for a showID, apart from the keyFrame string. It holds effect and frame
/// numbers, two smoke frame and effect pairs, five shock settings and two sound ids.
/// </summary>
[System.Serializable]
public class PvpShowTemplateVO
{
	public int showID;
	public int effectId;
	public int skillNum;
	public string keyFrame;
	public int background;
	public int zhuangbilityFrame;
	public int blackFrame;
	public int smokeFrame1;
	public int smokeEffectId1;
	public int smokeFrame2;
	public int smokeEffectId2;
	public int shockNum;
	public int shockFrame;
	public int shockType;
	public int shockRange;
	public int shockDuration;
	public int shockDamping;
	public int hitSoundID;
	public int soundID;
}
