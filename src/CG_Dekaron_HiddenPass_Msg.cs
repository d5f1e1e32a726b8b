/*
 * Has no fields besides the optional trailer, a short count followed by that many bytes, read and
 * written the same way.
 */
using UnityEngine;

/// <summary>
/// 替身讨伐过关协议
/// </summary>
public class CG_Dekaron_HiddenPass_Msg
{
	public short optionalSize;
	public byte[] optionalData;

	public CG_Dekaron_HiddenPass_Msg()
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

		// A fresh instance writes only a 0 count.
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
