/*
 * Reads and writes one int, a list of ApplyMemberInfoBean prefixed by its int count, and a
 * trailing optional byte block. Each bean handles its own bytes, so the count prefix is what tells
 * Read when to stop.
 */
using System.Collections.Generic;
public class GC_Get_Apply_Info_Msg
{
    	public  int feedback =0;
	public  List<ApplyMemberInfoBean> applyMemberList = new List<ApplyMemberInfoBean>();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_Apply_Info_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		// With a count of 3, three beans are created, read in stream order and appended.
		int applyMemberListCount = reader.readInt();
		for (int applyMemberListIndex = 0; applyMemberListIndex < applyMemberListCount; applyMemberListIndex++)
		{
			ApplyMemberInfoBean applyMemberListTemp = new ApplyMemberInfoBean();
			applyMemberListTemp.Read(reader);
			applyMemberList.Add(applyMemberListTemp);
		}
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		int applyMemberListCount = applyMemberList.Count;
		writer.writeInt(applyMemberListCount);
		for (int applyMemberListIndex = 0; applyMemberListIndex < applyMemberListCount; applyMemberListIndex++)
		{
			applyMemberList[applyMemberListIndex].Write(writer);
		}
// A zero length is written whenever the array is null or not exactly optionalSize long.
if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}

	}
}
