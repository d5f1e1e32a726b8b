/// <summary>
/// Carries one int and an optional byte block; Write mirrors Read field for field.
/// </summary>
public class GC_Get_ActionReward_Msg
{
    	public  int feedback =0;
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_ActionReward_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
// With optionalSize 2 but a 5-byte array, this branch writes length 0 and drops the bytes.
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
