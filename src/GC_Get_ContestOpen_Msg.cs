/// <summary>
/// Carries an int, a short isopen value and an optional byte block, in the same order for Read and
/// Write.
/// </summary>
public class GC_Get_ContestOpen_Msg
{
    	public  int feedback =0;
	public  short isopen =0;
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_ContestOpen_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		// isopen is read as a short, so Write must use writeShort to match.
		isopen= reader.readShort();
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeShort(isopen);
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
