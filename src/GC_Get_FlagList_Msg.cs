/*
 * Reads and writes one int, a count-prefixed list of Flag objects and an optional trailing byte
 * block, keeping the same field order on both paths.
 */
using System.Collections.Generic;
public class GC_Get_FlagList_Msg
{
    	public  int feedback =0;
	public  List<Flag> flagList = new List<Flag>();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_FlagList_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		// A count of 2 makes two Flag objects that are read in order and appended to flagList.
		int flagListCount = reader.readInt();
		for (int flagListIndex = 0; flagListIndex < flagListCount; flagListIndex++)
		{
			Flag flagListTemp = new Flag();
			flagListTemp.Read(reader);
			flagList.Add(flagListTemp);
		}
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		int flagListCount = flagList.Count;
		writer.writeInt(flagListCount);
		for (int flagListIndex = 0; flagListIndex < flagListCount; flagListIndex++)
		{
			flagList[flagListIndex].Write(writer);
		}
// The length prefix always matches what is written: either the length and its bytes, or a single
// 0.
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
