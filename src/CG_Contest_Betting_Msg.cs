/*
 * Serializes uid as a long and bettingtype as an int, followed by the optional length-prefixed
 * bytes; the order must match on both sides.
 */
using UnityEngine;

/// <summary>
/// 打比赛超时下注请求
/// </summary>
public class CG_Contest_Betting_Msg
{
	public long uid;
	public int bettingtype;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Contest_Betting_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		uid = reader.readLong();
		bettingtype = reader.readInt();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(uid);
		writer.writeInt(bettingtype);

		// Null data or a size mismatch writes 0 and no bytes.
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
