/*
 * Carries one int, two count-prefixed lists of raw ints with scoreLv between them, and an optional
 * byte block. Each list element is a single int read or written directly, and Read and Write must
 * agree on the order: first list, scoreLv, second list.
 */
using System.Collections.Generic;
public class GC_Get_Contribute_State_Msg
{
    	public  int feedback =0;
	public  List<int> rewardScoreIdList = new List<int>();	//已领取的ID
	public  int scoreLv =0;
	public  List<int> contributeFinishIdList = new List<int>();	//已完成的id
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_Contribute_State_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		// Each entry is one readInt; with a count of 3, the next three ints become list items
		// before scoreLv is read.
		int rewardScoreIdListCount = reader.readInt();
		for (int rewardScoreIdListIndex = 0; rewardScoreIdListIndex < rewardScoreIdListCount; rewardScoreIdListIndex++)
		{
			rewardScoreIdList.Add(reader.readInt());
		}
		scoreLv= reader.readInt();
		// The second count is valid only once the first list has been fully consumed.
		int contributeFinishIdListCount = reader.readInt();
		for (int contributeFinishIdListIndex = 0; contributeFinishIdListIndex < contributeFinishIdListCount; contributeFinishIdListIndex++)
		{
			contributeFinishIdList.Add(reader.readInt());
		}
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		int rewardScoreIdListCount = rewardScoreIdList.Count;
		writer.writeInt(rewardScoreIdListCount);
		for (int rewardScoreIdListIndex = 0; rewardScoreIdListIndex < rewardScoreIdListCount; rewardScoreIdListIndex++)
		{
			writer.writeInt(rewardScoreIdList[rewardScoreIdListIndex]);
		}
		writer.writeInt(scoreLv);
		int contributeFinishIdListCount = contributeFinishIdList.Count;
		writer.writeInt(contributeFinishIdListCount);
		for (int contributeFinishIdListIndex = 0; contributeFinishIdListIndex < contributeFinishIdListCount; contributeFinishIdListIndex++)
		{
			writer.writeInt(contributeFinishIdList[contributeFinishIdListIndex]);
		}
// A zero length is sent unless optionalData has exactly optionalSize bytes.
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
