/// <summary>
/// Receives the hero-related server messages: CollectObservers registers one method per
/// NetMessageType, and each method decodes a new message object from the reader and passes it to
/// the HeronewGCHandler method of the same name. A message is forwarded only when
/// MUtils.ShowGCMessageError returns false for its feedback; otherwise nothing more happens here.
/// </summary>
public class HeronewGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // Each type is bound to the method of the same name; a new message needs both a Register
        // line here and a method below.
        Register(NetMessageType.GC_HeroFragment_ShowList, GC_HeroFragment_ShowList);
        Register(NetMessageType.GC_HeroDetailedList_Show, GC_HeroDetailedList_Show);
        Register(NetMessageType.GC_HeroDecomposeList, GC_HeroDecomposeList);
        Register(NetMessageType.GC_HeroSkill_Show, GC_HeroSkill_Show);
        Register(NetMessageType.GC_Update_HeroFragment_Info, GC_Update_HeroFragment_Info);
        Register(NetMessageType.GC_Convert_HeroFragment, GC_Convert_HeroFragment);
        Register(NetMessageType.GC_Change_Hero, GC_Change_Hero);
        Register(NetMessageType.GC_Exchange_Hero_Index, GC_Exchange_Hero_Index);
    }

    public void GC_HeroFragment_ShowList(MsgReader reader)
    {
        // A fresh message object per packet, so handlers get their own instance.
        GC_HeroFragment_ShowList_Msg msg = new GC_HeroFragment_ShowList_Msg();
        msg.Read(reader);
        // feedback is only known after Read, so decoding always comes first; a false result means
        // no error to show and the message goes on.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            HeronewGCHandler.GC_HeroFragment_ShowList(msg);
        }
    }

    public void GC_HeroDetailedList_Show(MsgReader reader)
    {
        GC_HeroDetailedList_Show_Msg msg = new GC_HeroDetailedList_Show_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            HeronewGCHandler.GC_HeroDetailedList_Show(msg);
        }
    }

    public void GC_HeroDecomposeList(MsgReader reader)
    {
        GC_HeroDecomposeList_Msg msg = new GC_HeroDecomposeList_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            HeronewGCHandler.GC_HeroDecomposeList(msg);
        }
    }

    public void GC_HeroSkill_Show(MsgReader reader)
    {
        GC_HeroSkill_Show_Msg msg = new GC_HeroSkill_Show_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            HeronewGCHandler.GC_HeroSkill_Show(msg);
        }
    }

    public void GC_Update_HeroFragment_Info(MsgReader reader)
    {
        GC_Update_HeroFragment_Info_Msg msg = new GC_Update_HeroFragment_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            HeronewGCHandler.GC_Update_HeroFragment_Info(msg);
        }
    }

    public void GC_Convert_HeroFragment(MsgReader reader)
    {
        GC_Convert_HeroFragment_Msg msg = new GC_Convert_HeroFragment_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            HeronewGCHandler.GC_Convert_HeroFragment(msg);
        }
    }

    public void GC_Change_Hero(MsgReader reader)
    {
        GC_Change_Hero_Msg msg = new GC_Change_Hero_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            HeronewGCHandler.GC_Change_Hero(msg);
        }
    }

    public void GC_Exchange_Hero_Index(MsgReader reader)
    {
        GC_Exchange_Hero_Index_Msg msg = new GC_Exchange_Hero_Index_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            HeronewGCHandler.GC_Exchange_Hero_Index(msg);
        }
    }
}
