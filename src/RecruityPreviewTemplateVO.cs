/// <summary>
/// Serializable three-int row pairing a recruitType with one heroId under an ID.
/// </summary>
[System.Serializable]
public class RecruityPreviewTemplateVO
{
	public int ID;
	public int recruitType;
	public int heroId;
}
