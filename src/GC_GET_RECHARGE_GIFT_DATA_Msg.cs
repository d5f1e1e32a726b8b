/*
 * Moves one message between a MsgReader and a MsgWriter: six ints, a UTF string, a count-prefixed
 * list of RechargeGiftbean and a trailing optional byte block. Read and Write visit the fields in
 * the same order, so a change to one must be mirrored in the other or every later field shifts.
 */
using System.Collections.Generic;
public class GC_GET_RECHARGE_GIFT_DATA_Msg
{
    	public  int feedback =0;
	public  int day =0;
	public  int afterDay =0;
	public  int scale =0;
	public  int beginTime =0;
	public  int lastTime =0;
	public  string desc;
	public  List<RechargeGiftbean> beanList = new List<RechargeGiftbean>();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_GET_RECHARGE_GIFT_DATA_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		day= reader.readInt();
		afterDay= reader.readInt();
		scale= reader.readInt();
		beginTime= reader.readInt();
		lastTime= reader.readInt();
		desc= reader.readUTF();
		// Items are appended, so Read relies on a fresh instance; a count of zero or less reads
		// none.
		int beanListCount = reader.readInt();
		for (int beanListIndex = 0; beanListIndex < beanListCount; beanListIndex++)
		{
			RechargeGiftbean beanListTemp = new RechargeGiftbean();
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
		writer.writeInt(day);
		writer.writeInt(afterDay);
		writer.writeInt(scale);
		writer.writeInt(beginTime);
		writer.writeInt(lastTime);
		writer.writeUTF(desc);
		int beanListCount = beanList.Count;
		writer.writeInt(beanListCount);
		for (int beanListIndex = 0; beanListIndex < beanListCount; beanListIndex++)
		{
			beanList[beanListIndex].Write(writer);
		}
// If optionalSize and the array disagree, for example a size of 4 with 3 bytes, only a zero length
// is written.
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
