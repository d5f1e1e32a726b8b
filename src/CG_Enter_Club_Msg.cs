/*
 * Moves one int, clubId, and an optional length-prefixed byte block through the reader and writer
 * in the same order.
 */
using UnityEngine;

/// <summary>
/// 进入军团
/// </summary>
public class CG_Enter_Club_Msg
{
	public int clubId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Enter_Club_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();

		optionalSize = reader.readShort();
		// Only a positive count leads to a byte read.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);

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
