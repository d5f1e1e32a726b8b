/*
 * Serializes itemFragmentKey as a long, then an optional byte block behind a short length; Read
 * mirrors Write's order.
 */
using UnityEngine;

public class CG_Compose_BagInfo_Msg
{
	public long itemFragmentKey;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Compose_BagInfo_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		itemFragmentKey = reader.readLong();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(itemFragmentKey);

		// A null or wrongly sized array turns into a bare 0 count.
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
