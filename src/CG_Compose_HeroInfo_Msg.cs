/*
 * Serializes a long key, then a short count and that many optional bytes; Write emits exactly what
 * Read expects.
 */
using UnityEngine;

public class CG_Compose_HeroInfo_Msg
{
	public long key;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Compose_HeroInfo_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		key = reader.readLong();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(key);

		// E.g. optionalSize 0 writes count 0 even if optionalData holds bytes.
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
