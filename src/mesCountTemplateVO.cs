/// <summary>
/// Serializable record giving one count for a vipLevel.
/// </summary>
[System.Serializable]
public class mesCountTemplateVO
{
    public int ID;
    public int vipLevel;
    public int count;
}
