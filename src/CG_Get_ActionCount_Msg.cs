/*
 * Has no fields of its own; it serializes only an optional byte block as a short count followed by
 * that many bytes.
 */
using UnityEngine;

public class CG_Get_ActionCount_Msg
{
	public short optionalSize;
	public byte[] optionalData;

	public CG_Get_ActionCount_Msg()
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

		// Fresh instances write a 0 count.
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
