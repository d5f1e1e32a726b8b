//自动生成
using UnityEngine;

public class EquipCGMessage : CGMessage
{
    #region CG methods

    public EquipCGMessage()
    {
    }
    /// <summary>
    /// 装备佩戴-11000
    /// </summary>
    public static void CG_Dress_Equip(long heroKey, long equipKey, bool needWait = true)
    {
        // Each sender obtains a writer for its ID, writes its arguments in parameter order,
        // appends a short 0 and sends through the shared static msgWriter.
        msgWriter = ObtainWriter(11000);
        // heroKey comes before equipKey. Both are longs, so swapped arguments compile and go out
        // reversed.
        msgWriter.writeLong(heroKey);
        msgWriter.writeLong(equipKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 装备一键卸下-11002
    /// </summary>
    public static void CG_Unsnatch_Equip(long heroKey, long equipKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(11002);
        // Same two-long layout as CG_Dress_Equip, but under ID 11002.
        msgWriter.writeLong(heroKey);
        msgWriter.writeLong(equipKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 装备一键穿戴-11004
    /// </summary>
    public static void CG_QuickDress_Equip(long heroKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(11004);
        // Only the hero key is sent; no equipment key is written into this packet.
        msgWriter.writeLong(heroKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 装备升级-11006
    /// </summary>
    public static void CG_Streng_Equip(long equipKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(11006);
        // Upgrade and quick upgrade (11008) share this single-long layout and differ only by ID.
        msgWriter.writeLong(equipKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 装备一键升级-11008
    /// </summary>
    public static void CG_QuickStreng_Equip(long equipKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(11008);
        msgWriter.writeLong(equipKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 装备宝石摘取安装-11011
    /// </summary>
    public static void CG_Succinct_Equip(long equipKey, int type, int times, bool needWait = true)
    {
        msgWriter = ObtainWriter(11011);
        // The layout is long equipKey, int type, int times, then the short; type and times are
        // written as given, with no range check here.
        msgWriter.writeLong(equipKey);
        msgWriter.writeInt(type);
        msgWriter.writeInt(times);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 装备宝石摘取-一键确认-11013
    /// </summary>
    public static void CG_SuccinctConfirm_Equip(long equipKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(11013);
        // Confirm and promotion (11015) both carry only the equipment key.
        msgWriter.writeLong(equipKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 装备宝石摘取-宝石升级-11015
    /// </summary>
    public static void CG_SuccinctPromotion_Equip(long equipKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(11015);
        // The reply comes back under 11016.
        msgWriter.writeLong(equipKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    #endregion
}
