/*
 * Only an optional byte block is serialized: a short count first, then that many bytes, read back
 * in the same order.
 */
using UnityEngine;

/// <summary>
/// 获取千元卡和陪基金卡信息
/// </summary>
public class CG_GET_RECHARGE_GIFT_DATA_Msg
{
	public short optionalSize;
	public byte[] optionalData;

	public CG_GET_RECHARGE_GIFT_DATA_Msg()
	{
	}

	public void Read(MsgReader reader)
	{

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{

		// Null data or a Length other than optionalSize writes 0.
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
