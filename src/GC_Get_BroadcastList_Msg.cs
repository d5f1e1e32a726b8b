/*
 * Moves a message made of one int, a list of Broadcast objects behind an int count, and an
 * optional trailing byte block between MsgReader and MsgWriter in one fixed field order.
 */
using System.Collections.Generic;
public class GC_Get_BroadcastList_Msg
{
    	public  int feedback =0;
	public  List<Broadcast> broadcastList = new List<Broadcast>();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_BroadcastList_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		// Each Broadcast reads its own fields; a count of 0 leaves the list as it was.
		int broadcastListCount = reader.readInt();
		for (int broadcastListIndex = 0; broadcastListIndex < broadcastListCount; broadcastListIndex++)
		{
			Broadcast broadcastListTemp = new Broadcast();
			broadcastListTemp.Read(reader);
			broadcastList.Add(broadcastListTemp);
		}
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		int broadcastListCount = broadcastList.Count;
		writer.writeInt(broadcastListCount);
		for (int broadcastListIndex = 0; broadcastListIndex < broadcastListCount; broadcastListIndex++)
		{
			broadcastList[broadcastListIndex].Write(writer);
		}
// This guard keeps the written length equal to the number of bytes that follow it.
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
