/*
 * Builds the client-to-server club requests and sends them. Each static method takes a writer for
 * its message type and stores it in the inherited static msgWriter. It writes the arguments in a
 * fixed order, ends with a zero short, and sends the package with needWait passed straight
 * through. Because every method shares that one static writer, a request must be written and sent
 * completely before the next one starts. The server reads the fields by position, so changing an
 * argument order here changes the bytes on the wire.
 */
using System.Collections.Generic;

public class ClubCGMessage : CGMessage
{
    /// <summary>
    /// The uid is written before the clubId here and in CG_Accept_Apply and CG_Evict_Club, but
    /// after it in the vice-leader and dice requests.
    /// </summary>
    public static void CG_Abdicate_Club(long uid, int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Abdicate_Club);
        msgWriter.writeLong(uid);
        msgWriter.writeInt(clubId);
        // Every request in this class ends with the same zero short, written after its own fields.
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Accept_Apply(long uid, int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Accept_Apply);
        msgWriter.writeLong(uid);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The appoint and cancel vice-leader requests write the clubId first and then the uid.
    /// </summary>
    public static void CG_Appoint_ViceLead(int clubId, long uid, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Appoint_ViceLead);
        msgWriter.writeInt(clubId);
        msgWriter.writeLong(uid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Cancle_ViceLead(int clubId, long uid, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Cancle_ViceLead);
        msgWriter.writeInt(clubId);
        msgWriter.writeLong(uid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The name is written as a UTF string, followed by the three join limits as ints, in parameter
    /// order.
    /// </summary>
    public static void CG_Create_Club(string clumName, int limitCond, int limitLv, int limitVipLv, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Create_Club);
        msgWriter.writeUTF(clumName);
        msgWriter.writeInt(limitCond);
        msgWriter.writeInt(limitLv);
        msgWriter.writeInt(limitVipLv);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Enter_Club(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Enter_Club);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Evict_Club(long uid, int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Evict_Club);
        msgWriter.writeLong(uid);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_Apply_Info(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_Apply_Info);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Has no fields of its own, so the trailing zero short is the whole payload.
    /// </summary>
    public static void CG_Get_Club_Id(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_Club_Id);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Sends one short page number. ClubDataCenter.RequestPageClubInfo only calls this for pages 1
    /// and above that it has not stored yet.
    /// </summary>
    public static void CG_Get_Club_List(short page, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_Club_List);
        msgWriter.writeShort(page);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_Club_Member_Info(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_Club_Member_Info);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_Contribute_State(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_Contribute_State);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Join_Club(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Join_Club);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Text edits write the string first and the clubId after it; notice and name use the same
    /// order.
    /// </summary>
    public static void CG_Modify_Club_Affiche(string affiche, int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Modify_Club_Affiche);
        msgWriter.writeUTF(affiche);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The clubId sits between the level limit and the VIP limit; the ints go out in the order
    /// limitCond, limitLv, clubId, limitVip.
    /// </summary>
    public static void CG_Modify_Club_Apply(int limitCond, int limitLv, int clubId, int limitVip, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Modify_Club_Apply);
        msgWriter.writeInt(limitCond);
        msgWriter.writeInt(limitLv);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(limitVip);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Modify_Club_Name(string clubName, int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Modify_Club_Name);
        msgWriter.writeUTF(clubName);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Modify_Club_Notice(string notice, int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Modify_Club_Notice);
        msgWriter.writeUTF(notice);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Out_Club(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Out_Club);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_ReFresh_Club_Name(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_ReFresh_Club_Name);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The request is prefixed with an int count, so an empty list sends a count of 0 and no uids.
    /// The list must not be null, because Count is read from it.
    /// </summary>
    public static void CG_Reject_Apply(List<long> uidList, int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Reject_Apply);
        msgWriter.writeInt(uidList.Count);
        foreach (long item in uidList)
        {
            msgWriter.writeLong(item);
        }
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Search_Club(string clumName, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Search_Club);
        msgWriter.writeUTF(clumName);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Club_Info(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_Club_Info);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Club_Rank(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_Club_Rank);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Quit_Club(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Quit_Club);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Dissolve_Club(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Dissolve_Club);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The contribution ID is written before the clubId, and CG_Get_Score_Reward uses the same
    /// order for its scoreId.
    /// </summary>
    public static void CG_Contribution(int contributeId, int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Contribution);
        msgWriter.writeInt(contributeId);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_Score_Reward(int scoreId, int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_Score_Reward);
        msgWriter.writeInt(scoreId);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
