/*
 * Serializes four ints, a UTF string, a count-prefixed StarGiftBagBean list and a trailing
 * optional byte block, reading and writing them in one fixed order that both sides of the exchange
 * must share.
 */
using System.Collections.Generic;
public class GC_GET_STARGIFTBAG_DATA_Msg
{
    	public  int feedback =0;
	public  int activityId =0;
	public  int startTime =0;
	public  int endTime =0;
	public  string desc;
	public  List<StarGiftBagBean> beanList = new List<StarGiftBagBean>();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_GET_STARGIFTBAG_DATA_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		activityId= reader.readInt();
		startTime= reader.readInt();
		endTime= reader.readInt();
		desc= reader.readUTF();
		// The int count drives the loop; each bean reads its own fields and is appended, so a
		// reused instance would keep its old entries.
		int beanListCount = reader.readInt();
		for (int beanListIndex = 0; beanListIndex < beanListCount; beanListIndex++)
		{
			StarGiftBagBean beanListTemp = new StarGiftBagBean();
			beanListTemp.Read(reader);
			beanList.Add(beanListTemp);
		}
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(activityId);
		writer.writeInt(startTime);
		writer.writeInt(endTime);
		writer.writeUTF(desc);
		int beanListCount = beanList.Count;
		writer.writeInt(beanListCount);
		for (int beanListIndex = 0; beanListIndex < beanListCount; beanListIndex++)
		{
			beanList[beanListIndex].Write(writer);
		}
// Bytes go out only when optionalData holds exactly optionalSize bytes; otherwise a zero length
// keeps Read from expecting any.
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
