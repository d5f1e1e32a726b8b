/*
 * Carries two ints, clubId then castleId, followed by a short length and that many optional bytes;
 * Read and Write must keep this exact field order or the stream shifts.
 */
using UnityEngine;

/// <summary>
/// 军团战 - 展示鼓舞消耗
/// </summary>
public class CG_Club_Battle_Show_Inspire_Msg
{
	/// <summary>
	/// 军团ID
	/// </summary>
	public int clubId;
	/// <summary>
	/// 鼓舞城池ID
	/// </summary>
	public int castleId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Club_Battle_Show_Inspire_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		castleId = reader.readInt();

		optionalSize = reader.readShort();
		// Sizes of 0 or less read no bytes, leaving optionalData unchanged.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeInt(castleId);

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
