/// <summary>
/// Serializable row holding a speakID, a speakType and a dialogue string.
/// </summary>
[System.Serializable]
public class SpeakTemplateVO
{
	public int speakID;
	public int speakType;
	public string dialogue;
}
