/// <summary>
/// Carries four ints and a trailing optional byte block, reading and writing them in the same fixed
/// order.
/// </summary>
public class GC_Get_ActionCount_Msg
{
    	public  int feedback =0;
	public  int yestodayactivecount =0;	//昨天活跃度
	public  int todayactivecount =0;	//今天活跃度
	public  int getactionstatus =0;	//活动奖励领取状态
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_ActionCount_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		yestodayactivecount= reader.readInt();
		todayactivecount= reader.readInt();
		getactionstatus= reader.readInt();
		optionalSize= reader.readShort();
// readBytes is called only for a positive size, so a zero length ends the message with
// optionalData still null.
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(yestodayactivecount);
		writer.writeInt(todayactivecount);
		writer.writeInt(getactionstatus);
// Writing zero when the array is missing or mismatched keeps the length prefix consistent with the
// bytes that follow.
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
