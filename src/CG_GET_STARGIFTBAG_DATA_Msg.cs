/*
 * Carries just the optional trailer, a short length and its bytes, emitted by Write and parsed by
 * Read alike.
 */
using UnityEngine;

/// <summary>
/// 获取星光礼包 的信息
/// </summary>
public class CG_GET_STARGIFTBAG_DATA_Msg
{
	public short optionalSize;
	public byte[] optionalData;

	public CG_GET_STARGIFTBAG_DATA_Msg()
	{
	}

	public void Read(MsgReader reader)
	{

		// Counts of 0 or below skip readBytes.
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
