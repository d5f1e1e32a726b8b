/// <summary>
/// Serializable record with an ID, a useUp value and five numbered groups, each a lower limit, an
/// upper limit and a weight.
/// </summary>
[System.Serializable]
public class mammonTemplateVO
{
    public int ID;
    /// <summary>
    /// Each group's three fields share a suffix from 1 to 5, so a lowerLimit, an upperLimit and a
    /// weight with the same number belong together.
    /// </summary>
    public int useUp;
    public int lowerLimit1;
    public int upperLimit1;
    public int weight1;
    public int lowerLimit2;
    public int upperLimit2;
    public int weight2;
    public int lowerLimit3;
    public int upperLimit3;
    public int weight3;
    public int lowerLimit4;
    public int upperLimit4;
    public int weight4;
    public int lowerLimit5;
    public int upperLimit5;
    public int weight5;
}
