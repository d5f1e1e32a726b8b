/// <summary>
/// Serializes two ints, an embedded RewardData and an optional byte block; the reward object is
/// created with the message so Read can fill it in place.
/// </summary>
public class GC_GetClubGift_Msg
{
    	public  int feedback =0;
	public  int getTimes =0;
	public  RewardData reward =new RewardData();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_GetClubGift_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		getTimes= reader.readInt();
		// RewardData consumes its own bytes here, so the optional length is read only after it.
		reward.Read(reader);
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(getTimes);
		reward.Write(writer);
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
