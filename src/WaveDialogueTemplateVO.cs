/// <summary>
/// Serializable row per wave: int waveStart, enterWar, warBegan and warEnd, and a string waring.
/// </summary>
[System.Serializable]
public class WaveDialogueTemplateVO
{
	public int wave;
	public int waveStart;
	public int enterWar;
	public int warBegan;
	public string waring;
	public int warEnd;
}
