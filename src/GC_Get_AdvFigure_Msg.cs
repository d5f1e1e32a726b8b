/*
 * Converts a message made of one int, a count-prefixed list of AdvFigureBean and an optional byte
 * block, with each list element reading and writing its own fields in turn.
 */
using System.Collections.Generic;
public class GC_Get_AdvFigure_Msg
{
    	public  int feedback =0;
	public  List<AdvFigureBean> advFigureList = new List<AdvFigureBean>();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_AdvFigure_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		// The count is an int written from advFigureList.Count; Read adds to the existing list
		// rather than replacing it.
		int advFigureListCount = reader.readInt();
		for (int advFigureListIndex = 0; advFigureListIndex < advFigureListCount; advFigureListIndex++)
		{
			AdvFigureBean advFigureListTemp = new AdvFigureBean();
			advFigureListTemp.Read(reader);
			advFigureList.Add(advFigureListTemp);
		}
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		int advFigureListCount = advFigureList.Count;
		writer.writeInt(advFigureListCount);
		for (int advFigureListIndex = 0; advFigureListIndex < advFigureListCount; advFigureListIndex++)
		{
			advFigureList[advFigureListIndex].Write(writer);
		}
// Any mismatch between optionalSize and the array falls back to a zero length.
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
