/*
 * Serializes degree as one int, then an optional byte block prefixed by its short length, in the
 * same order for Read and Write.
 */
using UnityEngine;

/// <summary>
/// 讨伐过关协议
/// </summary>
public class CG_Dekaron_Pass_Msg
{
	/// <summary>
	///  当前难度
	/// </summary>
	public int degree;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Dekaron_Pass_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		degree = reader.readInt();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(degree);

		// E.g. optionalSize 3 with a null array writes 0 only.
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
