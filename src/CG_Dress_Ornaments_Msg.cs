/*
 * Serializes heroKey then ornamentsKey as longs, then a short count and that many optional bytes,
 * with the same order in Read and Write.
 */
using UnityEngine;

public class CG_Dress_Ornaments_Msg
{
	public long heroKey;
	public long ornamentsKey;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Dress_Ornaments_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		heroKey = reader.readLong();
		ornamentsKey = reader.readLong();

		optionalSize = reader.readShort();
		// No bytes are read for a count of 0 or less.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(heroKey);
		writer.writeLong(ornamentsKey);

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
