//自动生成
using UnityEngine;

public class EquipGCMessage : GCMessage
{

    /// <summary>
    /// Binds 11 reply IDs. Eight of them are their request ID in EquipCGMessage plus one, while
    /// 11010, 11019 and 11020 have no sender there.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(11001, GC_Dress_Equip);
        Register(11003, GC_Unsnatch_Equip);
        Register(11005, GC_QuickDress_Equip);
        Register(11007, GC_Streng_Equip);
        Register(11009, GC_QuickStreng_Equip);
        // 11010 is registered between the quick-upgrade and gem replies, but no request in
        // EquipCGMessage produces it.
        Register(11010, GC_Equip_SuccinctInfo);
        Register(11012, GC_Succinct_Equip);
        Register(11014, GC_SuccinctConfirm_Equip);
        Register(11016, GC_SuccinctPromotion_Equip);
        Register(11019, GC_EquipMaster_Active);
        Register(11020, GC_EquipMaster_UnActive);
    }
    /// <summary>
    /// 装备佩戴 11001
    /// </summary> 
    public void GC_Dress_Equip(MsgReader reader)
    {
        // Each handler builds a new message, reads it from the reader, and forwards it to
        // EquipGCHandler only when ShowGCMessageError reports no error for its feedback.
        GC_Dress_Equip_Msg msg = new GC_Dress_Equip_Msg();
        msg.Read(reader);
        // A true result from ShowGCMessageError ends the handler, and nothing is forwarded.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            EquipGCHandler.GC_Dress_Equip(msg);
        }
    }
    /// <summary>
    /// 装备一键卸下 11003
    /// </summary> 
    public void GC_Unsnatch_Equip(MsgReader reader)
    {
        GC_Unsnatch_Equip_Msg msg = new GC_Unsnatch_Equip_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Reply to the two-key CG_Unsnatch_Equip request sent as 11002.
            EquipGCHandler.GC_Unsnatch_Equip(msg);
        }
    }
    /// <summary>
    /// 装备一键穿戴 11005
    /// </summary> 
    public void GC_QuickDress_Equip(MsgReader reader)
    {
        GC_QuickDress_Equip_Msg msg = new GC_QuickDress_Equip_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Reply to CG_QuickDress_Equip, which sent only the hero key.
            EquipGCHandler.GC_QuickDress_Equip(msg);
        }
    }
    /// <summary>
    /// 装备升级 11007
    /// </summary> 
    public void GC_Streng_Equip(MsgReader reader)
    {
        GC_Streng_Equip_Msg msg = new GC_Streng_Equip_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            EquipGCHandler.GC_Streng_Equip(msg);
        }
    }
    /// <summary>
    /// 装备一键升级 11009
    /// </summary> 
    public void GC_QuickStreng_Equip(MsgReader reader)
    {
        GC_QuickStreng_Equip_Msg msg = new GC_QuickStreng_Equip_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            EquipGCHandler.GC_QuickStreng_Equip(msg);
        }
    }
    /// <summary>
    /// 装备宝石摘取 11010
    /// </summary> 
    public void GC_Equip_SuccinctInfo(MsgReader reader)
    {
        GC_Equip_SuccinctInfo_Msg msg = new GC_Equip_SuccinctInfo_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Reply for 11010, which has no request in EquipCGMessage; it is gated by feedback the
            // same way.
            EquipGCHandler.GC_Equip_SuccinctInfo(msg);
        }
    }
    /// <summary>
    /// 装备宝石摘取安装 11012
    /// </summary> 
    public void GC_Succinct_Equip(MsgReader reader)
    {
        GC_Succinct_Equip_Msg msg = new GC_Succinct_Equip_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Reply to CG_Succinct_Equip, which was sent as 11011 with its type and times.
            EquipGCHandler.GC_Succinct_Equip(msg);
        }
    }
    /// <summary>
    ///  装备宝石摘取-一键确认 11014
    /// </summary> 
    public void GC_SuccinctConfirm_Equip(MsgReader reader)
    {
        GC_SuccinctConfirm_Equip_Msg msg = new GC_SuccinctConfirm_Equip_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            EquipGCHandler.GC_SuccinctConfirm_Equip(msg);
        }
    }
    /// <summary>
    /// 装备宝石摘取-宝石升级 11016
    /// </summary> 
    public void GC_SuccinctPromotion_Equip(MsgReader reader)
    {
        GC_SuccinctPromotion_Equip_Msg msg = new GC_SuccinctPromotion_Equip_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            EquipGCHandler.GC_SuccinctPromotion_Equip(msg);
        }
    }
    /// <summary>
    /// 11019
    /// </summary> 
    public void GC_EquipMaster_Active(MsgReader reader)
    {
        GC_EquipMaster_Active_Msg msg = new GC_EquipMaster_Active_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Reply for 11019, which has no sender in EquipCGMessage.
            EquipGCHandler.GC_EquipMaster_Active(msg);
        }
    }

    /// <summary>
    /// Registered under 11020, next to GC_EquipMaster_Active at 11019, with the same decode, check
    /// and forward shape and its own message type.
    /// </summary>
    public void GC_EquipMaster_UnActive(MsgReader reader)
    {
        GC_EquipMaster_UnActive_Msg msg = new GC_EquipMaster_UnActive_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Forwarded only when the feedback is not an error.
            EquipGCHandler.GC_EquipMaster_UnActive(msg);
        }
    }
}
