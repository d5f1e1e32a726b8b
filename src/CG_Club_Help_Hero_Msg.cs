/*
 * Carries clubId, heroId and castleId as three ints, then an optional length-prefixed byte block;
 * Read and Write agree field for field.
 */
using UnityEngine;

/// <summary>
/// 上阵协战武将
/// </summary>
public class CG_Club_Help_Hero_Msg
{
	public int clubId;
	public int heroId;
	public int castleId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Club_Help_Hero_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		heroId = reader.readInt();
		castleId = reader.readInt();

		optionalSize = reader.readShort();
		// Only a positive length triggers readBytes; otherwise optionalData keeps its prior value,
		// null on a fresh instance.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeInt(heroId);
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
