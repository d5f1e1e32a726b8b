/*
 * Wire layout is clubId, rolekey, castleId, a short count, then that many optional bytes; Read and
 * Write both follow this order exactly.
 */
using UnityEngine;

/// <summary>
/// 推荐协战武将
/// </summary>
public class CG_Club_Help_Hero_Up_Msg
{
	public int clubId;
	public long rolekey;
	public int castleId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Club_Help_Hero_Up_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		rolekey = reader.readLong();
		castleId = reader.readInt();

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
		writer.writeInt(castleId);

		// E.g. optionalSize 5 but optionalData of length 4 writes count 0 and no bytes, dropping
		// the block.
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
