/*
 * Serializes index1 then index2 as ints, followed by a short length and the optional bytes, in one
 * order shared by Read and Write.
 */
using UnityEngine;

public class CG_Exchange_Hero_Index_Msg
{
	public int index1;
	public int index2;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Exchange_Hero_Index_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		index1 = reader.readInt();
		index2 = reader.readInt();

		// Non-positive counts read nothing and leave optionalData untouched.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(index1);
		writer.writeInt(index2);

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
