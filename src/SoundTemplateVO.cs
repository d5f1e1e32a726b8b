/// <summary>
/// Serializable row: soundID, soundName, priority, a float soundVolume and an int solo.
/// </summary>
[System.Serializable]
public class SoundTemplateVO
{
	public int soundID;
	public string soundName;
	public int priority;
	public float soundVolume;
	public int solo;
}
