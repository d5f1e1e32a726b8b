/*
 * Serializes heroKey then equipKey as longs, followed by the optional length-prefixed byte block;
 * Read must take the two keys in the same order Write sends them.
 */
using UnityEngine;

/// <summary>
/// Cs请求穿戴装备
/// </summary>
public class CG_Dress_Equip_Msg
{
	public long heroKey;
	public long equipKey;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Dress_Equip_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		heroKey = reader.readLong();
		equipKey = reader.readLong();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(heroKey);
		writer.writeLong(equipKey);

		// A mismatched or missing array sends just 0.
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
