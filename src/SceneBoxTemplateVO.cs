/// <summary>
/// Serializable box row: an assetName string, resID, value, lifetime and three effect ids for born,
/// await and click.
/// </summary>
[System.Serializable]
public class SceneBoxTemplateVO
{
	public int boxID;
	public string assetName;
	public int resID;
	public int value;
	public int lifetime;
	public int bornEffect;
	public int awaitEffect;
	public int clickEffect;
}
