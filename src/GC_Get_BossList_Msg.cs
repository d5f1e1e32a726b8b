/// <summary>
/// Carries a long run of ints, longs and one UTF string, then an embedded BossRole and an optional
/// byte block. Read and Write use the same order and widths: key, maxhp, hp, hurt and
/// getbuffsurplustime travel as longs and the rest as ints, so changing a field's type changes the
/// byte layout.
/// </summary>
public class GC_Get_BossList_Msg
{
    	public  int feedback =0;
	public  int msgtype =0;	//消息类型
	public  long key =0;
	public  int status =0;	//状态
	public  int code =0;
	public  long maxhp =0;	//boss最大血量
	public  long hp =0;
	public  long hurt =0;	//自己的伤害
	public  int ranking =0;	//自己的排名
	public  int surplustimes =0;	//剩余次数
	public  int vipbuytimes =0;	//剩余可购买次数
	public  string statusexplain;	//状态说明
	public  int rolebuffid =0;	//角色的buffid
	public  long getbuffsurplustime =0;
	public  BossRole buffrole =new BossRole();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_BossList_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		msgtype= reader.readInt();
		key= reader.readLong();
		status= reader.readInt();
		code= reader.readInt();
		maxhp= reader.readLong();
		hp= reader.readLong();
		hurt= reader.readLong();
		ranking= reader.readInt();
		surplustimes= reader.readInt();
		vipbuytimes= reader.readInt();
		statusexplain= reader.readUTF();
		rolebuffid= reader.readInt();
		getbuffsurplustime= reader.readLong();
		// buffrole is created with the message and filled in place; its own Read decides how many
		// bytes it uses before the optional length.
		buffrole.Read(reader);
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(msgtype);
		writer.writeLong(key);
		writer.writeInt(status);
		writer.writeInt(code);
		writer.writeLong(maxhp);
		writer.writeLong(hp);
		writer.writeLong(hurt);
		writer.writeInt(ranking);
		writer.writeInt(surplustimes);
		writer.writeInt(vipbuytimes);
		writer.writeUTF(statusexplain);
		writer.writeInt(rolebuffid);
		writer.writeLong(getbuffsurplustime);
		buffrole.Write(writer);
// Only a non-zero size matching optionalData.Length sends the block; anything else sends length 0.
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
