/*
 * Serializes a club ID and an optional byte block; Write mirrors Read field for field, with the
 * block prefixed by its short length.
 */
using UnityEngine;

/// <summary>
/// 军团战 - 战局详情
/// </summary>
public class CG_Club_Battle_Status_Msg
{
	public int clubId;
    public short optionalSize;
	public byte[] optionalData;

	public CG_Club_Battle_Status_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);

		// E.g. optionalSize 4 with a 3-byte array writes only a 0 length.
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
