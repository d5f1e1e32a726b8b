/// <summary>
/// Receives the top-up replies and pushes, registered in CollectObservers, and sends each to the
/// same-named static method on ChargeGCHandler. Every reader method creates a new message object,
/// decodes it from the MsgReader, and then calls MUtils.ShowGCMessageError on its feedback. Only a
/// false result lets the message reach the handler. GC_Check_Charge_Status answers the ChargeNoInfo
/// list sent by ChargeCGMessage.CG_Check_Charge_Status.
/// </summary>
public class ChargeGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Charge_Info, GC_Charge_Info);
        Register(NetMessageType.GC_Charge_First, GC_Charge_First);
        Register(NetMessageType.GC_Charge_First_Double, GC_Charge_First_Double);
        // GC_Charge_First_Double and GC_Update_Charge_First_Double are registered separately, so
        // each reaches its own handler method.
        Register(NetMessageType.GC_Update_Charge_First_Double, GC_Update_Charge_First_Double);
        Register(NetMessageType.GC_Check_Charge_Status, GC_Check_Charge_Status);
        Register(NetMessageType.GC_Charge_Direct, GC_Charge_Direct);
    }

    public void GC_Charge_Info(MsgReader reader)
    {
        GC_Charge_Info_Msg msg = new GC_Charge_Info_Msg();
        msg.Read(reader);
        // When the check returns true the decoded message goes nowhere; nothing is queued or
        // retried.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ChargeGCHandler.GC_Charge_Info(msg);
        }
    }

    public void GC_Charge_First(MsgReader reader)
    {
        GC_Charge_First_Msg msg = new GC_Charge_First_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ChargeGCHandler.GC_Charge_First(msg);
        }
    }

    public void GC_Charge_First_Double(MsgReader reader)
    {
        GC_Charge_First_Double_Msg msg = new GC_Charge_First_Double_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ChargeGCHandler.GC_Charge_First_Double(msg);
        }
    }

    public void GC_Update_Charge_First_Double(MsgReader reader)
    {
        GC_Update_Charge_First_Double_Msg msg = new GC_Update_Charge_First_Double_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ChargeGCHandler.GC_Update_Charge_First_Double(msg);
        }
    }

    public void GC_Check_Charge_Status(MsgReader reader)
    {
        GC_Check_Charge_Status_Msg msg = new GC_Check_Charge_Status_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ChargeGCHandler.GC_Check_Charge_Status(msg);
        }
    }

    public void GC_Charge_Direct(MsgReader reader)
    {
        GC_Charge_Direct_Msg msg = new GC_Charge_Direct_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ChargeGCHandler.GC_Charge_Direct(msg);
        }
    }
}
