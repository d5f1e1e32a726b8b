/// <summary>
/// Carries ints, one long hp, three UTF strings and a trailing optional byte block. Read and Write
/// list the fields in identical order and width, so name1, name2 and name3 must stay between
/// vipbuytimes and rank on both sides.
/// </summary>
public class GC_Get_Club_BossInfo_Msg
{
    	public  int feedback =0;
	public  int lv =0;
	public  long hp =0;
	public  int surplustimes =0;
	public  int vipbuytimes =0;
	public  string name1;
	public  string name2;
	public  string name3;
	public  int rank =0;
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_Club_BossInfo_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		lv= reader.readInt();
		hp= reader.readLong();
		surplustimes= reader.readInt();
		vipbuytimes= reader.readInt();
		name1= reader.readUTF();
		name2= reader.readUTF();
		name3= reader.readUTF();
		rank= reader.readInt();
		optionalSize= reader.readShort();
// A zero or negative size means no bytes follow, and optionalData stays null.
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(lv);
		writer.writeLong(hp);
		writer.writeInt(surplustimes);
		writer.writeInt(vipbuytimes);
		writer.writeUTF(name1);
		writer.writeUTF(name2);
		writer.writeUTF(name3);
		writer.writeInt(rank);
// Mismatched optionalData is dropped, with 0 written as its length.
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
