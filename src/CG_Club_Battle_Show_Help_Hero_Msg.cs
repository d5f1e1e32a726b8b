/*
 * Holds one club ID plus an optional trailing byte block, and moves them through MsgReader and
 * MsgWriter in the same order, so Read can parse what Write produced.
 */
using UnityEngine;

/// <summary>
/// 军团战-展示可上阵武将
/// </summary>
public class CG_Club_Battle_Show_Help_Hero_Msg
{
	/// <summary>
	/// 军团ID
	/// </summary>
	public int clubId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Club_Battle_Show_Help_Hero_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);

		// A negative or mismatched size writes 0 with no bytes.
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
