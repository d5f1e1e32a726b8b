/// <summary>
/// Carries one int, one Broadcast object read and written in place, and an optional byte block, in
/// the same order on both paths.
/// </summary>
public class GC_Get_Broadcast_Msg
{
    	public  int feedback =0;
	public  Broadcast broadcastList =new Broadcast();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_Broadcast_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		// No count comes before it, so exactly one Broadcast is read.
		broadcastList.Read(reader);
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		broadcastList.Write(writer);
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
