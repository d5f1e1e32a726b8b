/*
 * Writes uid as a long before clubId as an int, then the optional byte block; Read takes the same
 * order, so the two must change together.
 */
using UnityEngine;

/// <summary>
/// 军团踢人
/// </summary>
public class CG_Evict_Club_Msg
{
	public long uid;
	public int clubId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Evict_Club_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		uid = reader.readLong();
		clubId = reader.readInt();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(uid);
		writer.writeInt(clubId);

		// Bad size or null data yields a 0 count.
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
