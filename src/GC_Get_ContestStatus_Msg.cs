/// <summary>
/// Carries four ints, a long countdown and an optional byte block, with Write emitting them in the
/// order Read consumes them.
/// </summary>
public class GC_Get_ContestStatus_Msg
{
    	public  int feedback =0;
	public  int status =0;
	public  int round =0;	//当前轮次
	public  int stage =0;
	public  long countdown =0;	//状态倒计时
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_ContestStatus_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		status= reader.readInt();
		round= reader.readInt();
		stage= reader.readInt();
		// countdown is the only long and is read after stage; swapping reader calls would misalign
		// the optional length.
		countdown= reader.readLong();
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(status);
		writer.writeInt(round);
		writer.writeInt(stage);
		writer.writeLong(countdown);
// A mismatched array is dropped and length 0 is written.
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
