/// <summary>
/// Serializable interactive-scene row in which every field except name is an int. It holds showID,
/// BeginIsAbled, trigger settings, cooldown, and effect, skill and dialogue ids.
/// </summary>
[System.Serializable]
public class SceneInteractiveTemplateVO
{
	public int sceneID;
	public string name;
	public int showID;
	public int BeginIsAbled;
	public int triggerType;
	public int triggerCondition;
	public int castRange;
	public int triggerTimes;
	public int cooldown;
	public int effectLastTime;
	public int useEffect;
	public int effect1;
	public int effect2;
	public int skillId;
	public int dialogueID;
}
