/*
 * Carries flagcodeid as one int followed by the optional length-prefixed byte block, read and
 * written in the same order.
 */
using UnityEngine;

public class CG_Compose_Flag_Msg
{
	public int flagcodeid;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Compose_Flag_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		flagcodeid = reader.readInt();

		optionalSize = reader.readShort();
		// A positive length is required before readBytes is called.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(flagcodeid);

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
