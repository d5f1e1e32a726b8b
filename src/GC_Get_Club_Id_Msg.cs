/// <summary>
/// Reads and writes feedback, then clubId, then a short length and that many optional bytes, with
/// Write mirroring Read.
/// </summary>
public class GC_Get_Club_Id_Msg
{
    	public  int feedback =0;
	public  int clubId =0;
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_Club_Id_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		clubId= reader.readInt();
		optionalSize= reader.readShort();
// readBytes runs only for a positive size, so a zero length ends the message.
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(clubId);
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
