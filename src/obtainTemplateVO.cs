/// <summary>
/// Serializable record for one item, by itmeType and itmeID, listing up to six ways to obtain it,
/// each as a group of obtain text, type, goTo target, goTo argument and picture number.
/// </summary>
[System.Serializable]
public class obtainTemplateVO
{
    public int ID;
    public int itmeType;
    public int itmeID;
    public string wayOfObtaining;
    /// <summary>
    /// Fields ending in the same digit from 1 to 6 form one group, so obtain2, obtainType2, goTo2,
    /// goTo2Argument and picture2 describe the second way.
    /// </summary>
    public string obtain1;
    public string obtainType1;
    public string goTo1;
    public string goTo1Argument;
    public int picture1;
    public string obtain2;
    public string obtainType2;
    public string goTo2;
    public string goTo2Argument;
    public int picture2;
    public string obtain3;
    public string obtainType3;
    public string goTo3;
    public string goTo3Argument;
    public int picture3;
    public string obtain4;
    public string obtainType4;
    public string goTo4;
    public string goTo4Argument;
    public int picture4;
    public string obtain5;
    public string obtainType5;
    public string goTo5;
    public string goTo5Argument;
    public int picture5;
    public string obtain6;
    public string obtainType6;
    public string goTo6;
    public string goTo6Argument;
    public int picture6;
}
