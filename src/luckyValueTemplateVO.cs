/// <summary>
/// Serializable record keyed by ID and treasureType, holding lucky values, crit numbers and a
/// describe text.
/// </summary>
[System.Serializable]
public class luckyValueTemplateVO
{
    public int ID;
    public int treasureType;
    public int luckyValue;
    public int critRate;
    public int criticalStrike;
    public int theChosen;
    public int isFirst;
    public int luckyValuelow;
    public int luckyValueup;
    public string describe;
}
