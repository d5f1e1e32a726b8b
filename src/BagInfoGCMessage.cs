/// <summary>
/// Receives the server's bag messages. Each registered reader parses a fresh message from the
/// MsgReader and passes it to BagInfoGCHandler only when MUtils.ShowGCMessageError returns false
/// for its feedback. The full-list and update-list messages here are the types that BagDataCenter's
/// receive and update methods take.
/// </summary>
public class BagInfoGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // Full lists and update lists arrive as separate message types, so a bag refresh and a
        // partial change reach different handlers.
        Register(NetMessageType.GC_Show_EquipBagInfo_List, GC_Show_EquipBagInfo_List);
        Register(NetMessageType.GC_Show_ItemBagInfo_List, GC_Show_ItemBagInfo_List);
        Register(NetMessageType.GC_UpDate_EquipBagInfo_List, GC_UpDate_EquipBagInfo_List);
        Register(NetMessageType.GC_UpDate_ItemBagInfo_List, GC_UpDate_ItemBagInfo_List);
        Register(NetMessageType.GC_Compose_BagInfo, GC_Compose_BagInfo);
    }

    public void GC_Show_EquipBagInfo_List(MsgReader reader)
    {
        GC_Show_EquipBagInfo_List_Msg msg = new GC_Show_EquipBagInfo_List_Msg();
        msg.Read(reader);
        // A reply for which ShowGCMessageError returns true is parsed but never handed on, so the
        // handler does not see it.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            BagInfoGCHandler.GC_Show_EquipBagInfo_List(msg);
        }
    }

    public void GC_Show_ItemBagInfo_List(MsgReader reader)
    {
        GC_Show_ItemBagInfo_List_Msg msg = new GC_Show_ItemBagInfo_List_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            BagInfoGCHandler.GC_Show_ItemBagInfo_List(msg);
        }
    }

    public void GC_UpDate_EquipBagInfo_List(MsgReader reader)
    {
        GC_UpDate_EquipBagInfo_List_Msg msg = new GC_UpDate_EquipBagInfo_List_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            BagInfoGCHandler.GC_UpDate_EquipBagInfo_List(msg);
        }
    }

    public void GC_UpDate_ItemBagInfo_List(MsgReader reader)
    {
        GC_UpDate_ItemBagInfo_List_Msg msg = new GC_UpDate_ItemBagInfo_List_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            BagInfoGCHandler.GC_UpDate_ItemBagInfo_List(msg);
        }
    }

    public void GC_Compose_BagInfo(MsgReader reader)
    {
        GC_Compose_BagInfo_Msg msg = new GC_Compose_BagInfo_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            BagInfoGCHandler.GC_Compose_BagInfo(msg);
        }
    }
}
