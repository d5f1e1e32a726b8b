/*
 * Has no fields beyond the optional trailer: a short length then that many bytes, read and written
 * symmetrically.
 */
using UnityEngine;

public class CG_Compose_All_Flag_Msg
{
	public short optionalSize;
	public byte[] optionalData;

	public CG_Compose_All_Flag_Msg()
	{
	}

	public void Read(MsgReader reader)
	{

		// No bytes are read when the length is 0 or less.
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
