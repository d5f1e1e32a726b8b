/// <summary>
/// Serializable record of a message text with its trigger, four parameters, a priority and several
/// VIP fields.
/// </summary>
[System.Serializable]
public class messageTemplateVO
{
    public int ID;
    public int theTrigger;
    public int parameter1;
    public int parameter2;
    public int parameter3;
    public int parameter4;
    public string message;
    public string messageTriggerID;
    public int priority;
    public int vip;
    public int isCommonPool;
    public int startVip;
    public int endVip;
    public string otherid;
}
