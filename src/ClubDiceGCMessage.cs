/// <summary>
/// Decodes the server's club dice messages and forwards each successful one to ClubDiceGCHandler.
/// CollectObservers binds each dice message type to one method here. Each method creates its
/// message object and reads the payload into it. It then hands the object to the handler only when
/// MUtils.ShowGCMessageError returns false for its feedback. No state is kept between messages.
/// </summary>
public class ClubDiceGCMessage : GCMessage
{
    /// <summary>
    /// A dice message type that is left out of this table never reaches the matching method below.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Club_Enter_Dice, GC_Club_Enter_Dice);
        Register(NetMessageType.GC_Club_Dice_Best, GC_Club_Dice_Best);
        Register(NetMessageType.GC_Club_Start_Dice, GC_Club_Start_Dice);
        Register(NetMessageType.GC_Club_Change_Dice, GC_Club_Change_Dice);
        Register(NetMessageType.GC_Club_Accounts_Dice, GC_Club_Accounts_Dice);
        Register(NetMessageType.GC_Club_Dice_Rank, GC_Club_Dice_Rank);
        Register(NetMessageType.GC_Club_Show_Image, GC_Club_Show_Image);
    }

    /// <summary>
    /// The same create, read, check and forward steps are repeated for every dice message type.
    /// </summary>
    public void GC_Club_Enter_Dice(MsgReader reader)
    {
        GC_Club_Enter_Dice_Msg msg = new GC_Club_Enter_Dice_Msg();
        msg.Read(reader);
        // feedback is only valid after Read, and a true result stops the message here, so the
        // handler only sees successful replies.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubDiceGCHandler.GC_Club_Enter_Dice(msg);
        }
    }

    public void GC_Club_Dice_Best(MsgReader reader)
    {
        GC_Club_Dice_Best_Msg msg = new GC_Club_Dice_Best_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubDiceGCHandler.GC_Club_Dice_Best(msg);
        }
    }

    public void GC_Club_Start_Dice(MsgReader reader)
    {
        GC_Club_Start_Dice_Msg msg = new GC_Club_Start_Dice_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubDiceGCHandler.GC_Club_Start_Dice(msg);
        }
    }

    public void GC_Club_Change_Dice(MsgReader reader)
    {
        GC_Club_Change_Dice_Msg msg = new GC_Club_Change_Dice_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubDiceGCHandler.GC_Club_Change_Dice(msg);
        }
    }

    public void GC_Club_Accounts_Dice(MsgReader reader)
    {
        GC_Club_Accounts_Dice_Msg msg = new GC_Club_Accounts_Dice_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubDiceGCHandler.GC_Club_Accounts_Dice(msg);
        }
    }

    public void GC_Club_Dice_Rank(MsgReader reader)
    {
        GC_Club_Dice_Rank_Msg msg = new GC_Club_Dice_Rank_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubDiceGCHandler.GC_Club_Dice_Rank(msg);
        }
    }

    public void GC_Club_Show_Image(MsgReader reader)
    {
        GC_Club_Show_Image_Msg msg = new GC_Club_Show_Image_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubDiceGCHandler.GC_Club_Show_Image(msg);
        }
    }
}
