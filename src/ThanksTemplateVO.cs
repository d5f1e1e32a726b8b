/// <summary>
/// Serializable row pairing a thanksID with a thanksDes string.
/// </summary>
[System.Serializable]
public class ThanksTemplateVO
{
	public int thanksID;
	public string thanksDes;
}
