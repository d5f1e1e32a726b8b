/// <summary>
/// Builds and sends activity requests to the server. Each static method obtains a writer for its
/// opcode from CGMessage, writes its int fields in parameter order, appends a zero short, then
/// sends, passing needWait through to SendPackage. The writer is kept in the shared static
/// CGMessage.msgWriter, so each call replaces whatever writer the previous call left there.
/// </summary>
public class ActivityCGMessage : CGMessage
{
	public static void CG_Show_ActivityDetail(int activityId, bool needWait = true)
	{
		// Responses to this request arrive as opcode 10002, which ActivityGCMessage routes to
		// GC_Show_ActivityDetail.
		CGMessage.msgWriter = CGMessage.ObtainWriter(10001);
		CGMessage.msgWriter.writeInt(activityId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_LimitRecruitDetail(bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(10007);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
	}

	public static void CG_Get_ActivityReward(int activityId, int conditionId, int count, bool needWait = true)
	{
		// The field order is activityId, conditionId, count; reordering these writes would shift
		// every value the server reads.
		CGMessage.msgWriter = CGMessage.ObtainWriter(10005);
		CGMessage.msgWriter.writeInt(activityId);
		CGMessage.msgWriter.writeInt(conditionId);
		CGMessage.msgWriter.writeInt(count);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
	}

	public static void CG_Activity_Pvp(int heroId, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(10011);
		CGMessage.msgWriter.writeInt(heroId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
	}

	public static void CG_GET_STARGIFTBAG_DATA(bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(10016);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
	}

	public static void CG_GET_STARGIFTBAG(int itemId, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(10018);
		CGMessage.msgWriter.writeInt(itemId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
	}

	public static void CG_GET_RECHARGE_GIFT_DATA(bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(10020);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
	}
}
