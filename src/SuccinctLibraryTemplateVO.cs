/// <summary>
/// Serializable all-int row tying liburaryID and succinctID to six stats. Each stat has a 1 and a 2
/// field: attack, physical and magic defense, hp, realDamage and finalReduction.
/// </summary>
[System.Serializable]
public class SuccinctLibraryTemplateVO
{
	public int ID;
	public int liburaryID;
	public int succinctID;
	public int attack1;
	public int attack2;
	public int physicalDefense1;
	public int physicalDefense2;
	public int magicDefense1;
	public int magicDefense2;
	public int hp1;
	public int hp2;
	public int realDamage1;
	public int realDamage2;
	public int finalReduction1;
	public int finalReduction2;
}
