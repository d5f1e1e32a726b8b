/*
 * Carries nothing but the optional trailer: a short count and that many bytes, parsed and emitted
 * in the same way.
 */
using UnityEngine;

/// <summary>
/// 获取领取提成数据
/// </summary>
public class CG_FeeLv_Info_Msg
{
	public short optionalSize;
	public byte[] optionalData;

	public CG_FeeLv_Info_Msg()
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

		// Default instances write a 0 count.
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
