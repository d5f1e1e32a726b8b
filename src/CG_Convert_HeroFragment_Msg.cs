/*
 * Serializes times then heroId as ints, then an optional byte block behind a short length, with
 * Read and Write sharing this order.
 */
using UnityEngine;

public class CG_Convert_HeroFragment_Msg
{
	public int times;
	public int heroId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Convert_HeroFragment_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		times = reader.readInt();
		heroId = reader.readInt();

		optionalSize = reader.readShort();
		// Only positive lengths lead to a readBytes call; others leave optionalData unchanged.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(times);
		writer.writeInt(heroId);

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
