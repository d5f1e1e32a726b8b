/// <summary>
/// Serializable all-int row of triggerTime, lastTime and a highRestMp interval and number.
/// </summary>
[System.Serializable]
public class RestoreMpVO
{
	public int ID;
	public int triggerTime;
	public int lastTime;
	public int highRestMpInterval;
	public int highRestMpNum;
}
