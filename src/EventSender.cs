

/// <summary>
/// Broadcasts events through one static multicast delegate: each EventReceiver subscribes itself
/// when constructed, and SendEvent invokes every subscriber in subscription order.
/// </summary>
public abstract class EventReceiver
{
    public abstract void OnEvent(EventTypeDefine p_e, object p_param);
    public EventReceiver()
    {
        Registe();
    }

    private void Registe()
    {
        EventSender.onEvent += OnEvent;
    }
   

}

public class EventSender
{
    //回调函数的委托
    public delegate void OnEvent(EventTypeDefine p_event, object p_param);
    public static OnEvent onEvent;

    //广播函数
    public static void SendEvent(EventTypeDefine p_event,object p_param)
    {
        if (p_param is int)
        {

        }
        else if (p_param is float)
        {

        }
        // Before any receiver is constructed the delegate is null, so the broadcast is skipped.
        if (onEvent != null)
        {
            onEvent(p_event, p_param);
        }
    }

}
