/*
 * Converts one int, an int-counted list of Email and an optional byte block to and from the
 * stream, in the same order for Read and Write.
 */
using System.Collections.Generic;
public class GC_Get_Email_List_Msg
{
    	public  int feedback =0;
	public  List<Email> getEmailList = new List<Email>();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_Email_List_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		// Each Email reads its own fields; a count of 0 adds nothing.
		int getEmailListCount = reader.readInt();
		for (int getEmailListIndex = 0; getEmailListIndex < getEmailListCount; getEmailListIndex++)
		{
			Email getEmailListTemp = new Email();
			getEmailListTemp.Read(reader);
			getEmailList.Add(getEmailListTemp);
		}
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		int getEmailListCount = getEmailList.Count;
		writer.writeInt(getEmailListCount);
		for (int getEmailListIndex = 0; getEmailListIndex < getEmailListCount; getEmailListIndex++)
		{
			getEmailList[getEmailListIndex].Write(writer);
		}
// For optionalSize 6 with a 6-byte array, the length and all six bytes are written; any other
// pairing writes only 0.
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
