/*
 * Serializes one int, a count-prefixed list of ContestBattleInfo and an optional trailing byte
 * block. Read builds and fills a new ContestBattleInfo for each count, and Write calls each
 * element's Write, so ContestBattleInfo itself defines the element layout.
 */
using System.Collections.Generic;
public class GC_Get_Eliminate_Msg
{
    	public  int feedback =0;
	public  List<ContestBattleInfo> histroyEliminateInfoList = new List<ContestBattleInfo>();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_Eliminate_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		// Entries are appended to histroyEliminateInfoList, which Read does not clear first.
		int histroyEliminateInfoListCount = reader.readInt();
		for (int histroyEliminateInfoListIndex = 0; histroyEliminateInfoListIndex < histroyEliminateInfoListCount; histroyEliminateInfoListIndex++)
		{
			ContestBattleInfo histroyEliminateInfoListTemp = new ContestBattleInfo();
			histroyEliminateInfoListTemp.Read(reader);
			histroyEliminateInfoList.Add(histroyEliminateInfoListTemp);
		}
		optionalSize= reader.readShort();
// A negative size read here is treated as no block.
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		int histroyEliminateInfoListCount = histroyEliminateInfoList.Count;
		writer.writeInt(histroyEliminateInfoListCount);
		for (int histroyEliminateInfoListIndex = 0; histroyEliminateInfoListIndex < histroyEliminateInfoListCount; histroyEliminateInfoListIndex++)
		{
			histroyEliminateInfoList[histroyEliminateInfoListIndex].Write(writer);
		}
// A null or wrongly sized array becomes a zero length.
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
