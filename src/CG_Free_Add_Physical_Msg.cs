/*
 * Holds no fields besides an optional byte block, sent as a short length followed by the bytes.
 */
using UnityEngine;

/// <summary>
/// 免费领取体力
/// </summary>
public class CG_Free_Add_Physical_Msg
{
	public short optionalSize;
	public byte[] optionalData;

	public CG_Free_Add_Physical_Msg()
	{
	}

	public void Read(MsgReader reader)
	{

		// A length of 0 or less means no bytes follow.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{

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
