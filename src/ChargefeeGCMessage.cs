/// <summary>
/// Routes six reply and push types to ChargefeeGCHandler. CollectObservers binds each
/// NetMessageType to a reader method. Each reader decodes a new message object and forwards it only
/// when MUtils.ShowGCMessageError(msg.feedback) returns false. The first three replies share their
/// names with ChargefeeCGMessage requests. GC_FeeLv_Info pairs with CG_FeeLv_Info, while
/// GC_ChargeFee_Time and GC_FeeRmb_Info have no same-named request there.
/// </summary>
public class ChargefeeGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Show_ChargeFee, GC_Show_ChargeFee);
        Register(NetMessageType.GC_Rob_ChargeFee, GC_Rob_ChargeFee);
        Register(NetMessageType.GC_Click_Best_ChargeFee, GC_Click_Best_ChargeFee);
        // Registration order does not matter here; each type maps to exactly one method.
        Register(NetMessageType.GC_ChargeFee_Time, GC_ChargeFee_Time);
        Register(NetMessageType.GC_FeeRmb_Info, GC_FeeRmb_Info);
        Register(NetMessageType.GC_FeeLv_Info, GC_FeeLv_Info);
    }

    public void GC_Show_ChargeFee(MsgReader reader)
    {
        GC_Show_ChargeFee_Msg msg = new GC_Show_ChargeFee_Msg();
        msg.Read(reader);
        // Decoding happens before the feedback check, so the check reads feedback from the parsed
        // message.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ChargefeeGCHandler.GC_Show_ChargeFee(msg);
        }
    }

    public void GC_Rob_ChargeFee(MsgReader reader)
    {
        GC_Rob_ChargeFee_Msg msg = new GC_Rob_ChargeFee_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ChargefeeGCHandler.GC_Rob_ChargeFee(msg);
        }
    }

    public void GC_Click_Best_ChargeFee(MsgReader reader)
    {
        GC_Click_Best_ChargeFee_Msg msg = new GC_Click_Best_ChargeFee_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ChargefeeGCHandler.GC_Click_Best_ChargeFee(msg);
        }
    }

    public void GC_ChargeFee_Time(MsgReader reader)
    {
        GC_ChargeFee_Time_Msg msg = new GC_ChargeFee_Time_Msg();
        msg.Read(reader);
        // A true result from the check stops the message here, so the handler never sees a reply
        // that carries an error.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ChargefeeGCHandler.GC_ChargeFee_Time(msg);
        }
    }

    public void GC_FeeRmb_Info(MsgReader reader)
    {
        GC_FeeRmb_Info_Msg msg = new GC_FeeRmb_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ChargefeeGCHandler.GC_FeeRmb_Info(msg);
        }
    }

    public void GC_FeeLv_Info(MsgReader reader)
    {
        GC_FeeLv_Info_Msg msg = new GC_FeeLv_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ChargefeeGCHandler.GC_FeeLv_Info(msg);
        }
    }
}
