/*
 * Reads and writes a single club ID followed by the optional length-prefixed byte block, in the
 * same order both ways.
 */
using UnityEngine;

/// <summary>
/// 军团战 - 进入战局
/// </summary>
public class CG_Club_Enter_Battle_Msg
{
	public int clubId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Club_Enter_Battle_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();

		optionalSize = reader.readShort();
		// A length of 0 or below reads nothing further.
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
