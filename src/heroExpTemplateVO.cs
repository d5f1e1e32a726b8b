/// <summary>
/// Serializable record pairing a level with an exp value and an onOff value.
/// </summary>
[System.Serializable]
public class heroExpTemplateVO
{
    public int lv;
    public int exp;
    public int onOff;
}
