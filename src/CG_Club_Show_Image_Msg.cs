/*
 * Reads and writes one club ID plus an optional length-prefixed byte block, keeping the same order
 * in both directions.
 */
using UnityEngine;

/// <summary>
/// 展示军团形象
/// </summary>
public class CG_Club_Show_Image_Msg
{
	/// <summary>
	/// 军团ID
	/// </summary>
	public int clubId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Club_Show_Image_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();

		optionalSize = reader.readShort();
		// Zero or negative length means no payload bytes follow in the stream.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);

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
