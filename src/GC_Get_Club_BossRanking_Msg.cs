/*
 * Serializes one int, a count-prefixed list of BossHurtRank and an optional byte block, decoding
 * and encoding them in one matching order.
 */
using System.Collections.Generic;
public class GC_Get_Club_BossRanking_Msg
{
    	public  int feedback =0;
	public  List<BossHurtRank> roleList = new List<BossHurtRank>();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_Club_BossRanking_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		// For a count of 2, two BossHurtRank objects are read in turn and appended to roleList.
		int roleListCount = reader.readInt();
		for (int roleListIndex = 0; roleListIndex < roleListCount; roleListIndex++)
		{
			BossHurtRank roleListTemp = new BossHurtRank();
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
		int roleListCount = roleList.Count;
		writer.writeInt(roleListCount);
		for (int roleListIndex = 0; roleListIndex < roleListCount; roleListIndex++)
		{
			roleList[roleListIndex].Write(writer);
		}
// Writing 0 here tells Read to skip readBytes, which leaves optionalData null on that side.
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
