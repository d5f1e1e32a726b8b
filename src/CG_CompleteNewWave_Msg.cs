/*
 * Holds no data fields; it carries only an optional byte block, written as a short count and the
 * bytes, and read back the same way.
 */
using UnityEngine;

/// <summary>
/// 完成新手引导
/// </summary>
public class CG_CompleteNewWave_Msg
{
	public short optionalSize;
	public byte[] optionalData;

	public CG_CompleteNewWave_Msg()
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

		// Default instances write just a 0 count.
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
