using UnityEngine;

/// <summary>
/// Serializes clubId, uid and isFree in that order, then a short length and the optional bytes,
/// with Write matching Read so both sides agree on layout.
/// </summary>
public class CG_Club_Change_Dice_Msg
{
	public int clubId;
	public long uid;
	/// <summary>
	/// 是否免费
	/// </summary>
	public int isFree;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Club_Change_Dice_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		uid = reader.readLong();
		// isFree travels as an int, not a bool.
		isFree = reader.readInt();

		optionalSize = reader.readShort();
		// Non-positive lengths skip the byte read.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeLong(uid);
		writer.writeInt(isFree);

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
