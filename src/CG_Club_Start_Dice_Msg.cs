/*
 * Moves clubId and uid, then an optional byte block, in a fixed order that Write and Read share so
 * a written message reads back intact.
 */
using UnityEngine;

/// <summary>
/// 确认开始扔色子
/// </summary>
public class CG_Club_Start_Dice_Msg
{
	public int clubId;
	public long uid;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Club_Start_Dice_Msg()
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

		// Any inconsistency between size and array writes a 0 count.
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
