/// <summary>
/// Serializable row holding a petValuelow to petValueup int range with a describe string.
/// </summary>
[System.Serializable]
public class PetLuckyValueTemplateVO
{
	public int ID;
	public int petValuelow;
	public int petValueup;
	public string describe;
}
