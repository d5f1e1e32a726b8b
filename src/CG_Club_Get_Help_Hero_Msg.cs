/*
 * Moves clubId and rolekey, then an optional byte block, between objects and the message stream;
 * field order in Read and Write must stay identical.
 */
using UnityEngine;

/// <summary>
/// 获取协战武将
/// </summary>
public class CG_Club_Get_Help_Hero_Msg
{
	public int clubId;
	public long rolekey;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Club_Get_Help_Hero_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		rolekey = reader.readLong();

		// The short read first tells how many trailing bytes follow.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeLong(rolekey);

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
