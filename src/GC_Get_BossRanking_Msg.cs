/*
 * Serializes one int for feedback, one for ranktype, a count-prefixed list of BossRole and an
 * optional byte block, in the same order on read and write.
 */
using System.Collections.Generic;
public class GC_Get_BossRanking_Msg
{
    	public  int feedback =0;
	public  int ranktype =0;	//排行类型
	public  List<BossRole> roleList = new List<BossRole>();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_BossRanking_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		ranktype= reader.readInt();
		// The count is read after ranktype; each BossRole is read fresh and appended, so the list
		// grows on repeated Read calls.
		int roleListCount = reader.readInt();
		for (int roleListIndex = 0; roleListIndex < roleListCount; roleListIndex++)
		{
			BossRole roleListTemp = new BossRole();
			roleListTemp.Read(reader);
			roleList.Add(roleListTemp);
		}
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(ranktype);
		int roleListCount = roleList.Count;
		writer.writeInt(roleListCount);
		for (int roleListIndex = 0; roleListIndex < roleListCount; roleListIndex++)
		{
			roleList[roleListIndex].Write(writer);
		}
// A null or wrongly sized optionalData is written as length 0.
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
