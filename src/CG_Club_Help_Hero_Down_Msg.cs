/*
 * Serializes clubId, rolekey and castleId in that order, then a short length and optional bytes;
 * Write emits fields in the same sequence Read consumes them.
 */
using UnityEngine;

public class CG_Club_Help_Hero_Down_Msg
{
	public int clubId;
	public long rolekey;
	public int castleId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Club_Help_Hero_Down_Msg()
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

		// Null data or a length mismatch sends 0 so no partial block is written.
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
