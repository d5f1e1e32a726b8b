/// <summary>
/// Ids of notificationTemplateVO rows, as NotificationManager cancels them.
/// </summary>
public class PushType
{
    public const int STRENGTH = 1;
}
