/*
 * Encodes and decodes one int, a count-prefixed list of AuditionBattleInfo and an optional
 * trailing byte block. Read and Write handle the fields in the same sequence, and each
 * AuditionBattleInfo element reads and writes its own part of the stream.
 */
using System.Collections.Generic;
public class GC_Get_Audition_Msg
{
    	public  int feedback =0;
	public  List<AuditionBattleInfo> contestAuditionBattleInfoList = new List<AuditionBattleInfo>();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_Audition_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		// A count of zero or below reads no elements; existing list entries are kept and new ones
		// are appended.
		int contestAuditionBattleInfoListCount = reader.readInt();
		for (int contestAuditionBattleInfoListIndex = 0; contestAuditionBattleInfoListIndex < contestAuditionBattleInfoListCount; contestAuditionBattleInfoListIndex++)
		{
			AuditionBattleInfo contestAuditionBattleInfoListTemp = new AuditionBattleInfo();
			contestAuditionBattleInfoListTemp.Read(reader);
			contestAuditionBattleInfoList.Add(contestAuditionBattleInfoListTemp);
		}
		// The optional length comes after the whole list, so it is reached only once every element
		// has consumed its bytes.
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		int contestAuditionBattleInfoListCount = contestAuditionBattleInfoList.Count;
		writer.writeInt(contestAuditionBattleInfoListCount);
		for (int contestAuditionBattleInfoListIndex = 0; contestAuditionBattleInfoListIndex < contestAuditionBattleInfoListCount; contestAuditionBattleInfoListIndex++)
		{
			contestAuditionBattleInfoList[contestAuditionBattleInfoListIndex].Write(writer);
		}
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
