/// <summary>
/// Reads and writes two ints followed by a short-prefixed optional byte block, in the same order on
/// both paths.
/// </summary>
public class GC_GET_STARGIFTBAG_Msg
{
    	public  int feedback =0;
	public  int itemId =0;
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_GET_STARGIFTBAG_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		itemId= reader.readInt();
		optionalSize= reader.readShort();
// A zero or negative size leaves optionalData null and consumes no further bytes.
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(itemId);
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
