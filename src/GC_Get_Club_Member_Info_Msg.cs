/*
 * Moves one int, a list of ClubMemberInfoBean preceded by its int count, and an optional byte
 * block between MsgReader and MsgWriter; each member bean reads and writes its own fields.
 */
using System.Collections.Generic;
public class GC_Get_Club_Member_Info_Msg
{
    	public  int feedback =0;
	public  List<ClubMemberInfoBean> clubMemberList = new List<ClubMemberInfoBean>();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_Club_Member_Info_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		// Beans are appended to the existing list, and a count of zero or less leaves it
		// unchanged.
		int clubMemberListCount = reader.readInt();
		for (int clubMemberListIndex = 0; clubMemberListIndex < clubMemberListCount; clubMemberListIndex++)
		{
			ClubMemberInfoBean clubMemberListTemp = new ClubMemberInfoBean();
			clubMemberListTemp.Read(reader);
			clubMemberList.Add(clubMemberListTemp);
		}
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		int clubMemberListCount = clubMemberList.Count;
		writer.writeInt(clubMemberListCount);
		for (int clubMemberListIndex = 0; clubMemberListIndex < clubMemberListCount; clubMemberListIndex++)
		{
			clubMemberList[clubMemberListIndex].Write(writer);
		}
// The bytes are sent only if optionalData is exactly optionalSize long.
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
