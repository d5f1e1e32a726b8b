/*
 * Serializes clubId then uid, then the optional bytes behind a short count; Read parses exactly
 * the layout Write produces.
 */
using UnityEngine;

/// <summary>
/// 确认结束扔色子
/// </summary>
public class CG_Club_Enter_Dice_Msg
{
	public int clubId;
	public long uid;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Club_Enter_Dice_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		uid = reader.readLong();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeLong(uid);

		// With optionalSize 2 and a 2-byte array, the count 2 and both bytes are written; any
		// mismatch writes 0 alone.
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
