/// <summary>
/// Serializable record of a notification: its type and parameter, and a title and content, each
/// beside an id string.
/// </summary>
[System.Serializable]
public class notificationTemplateVO
{
    public int Id;
    public int type;
    public long parameter;
    public int checkinnum;
    public int round;
    public string title;
    public string titleid;
    public string content;
    public string contentid;
}
