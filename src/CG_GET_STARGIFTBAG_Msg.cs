/*
 * Serializes itemId as an int, then an optional byte block preceded by its short length, in the
 * same order for Read and Write.
 */
using UnityEngine;

/// <summary>
/// 领取星光礼包
/// </summary>
public class CG_GET_STARGIFTBAG_Msg
{

	public int itemId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_GET_STARGIFTBAG_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		itemId = reader.readInt();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(itemId);

		// E.g. optionalSize 1 with an empty array writes 0 only.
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
