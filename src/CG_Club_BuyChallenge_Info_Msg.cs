/*
 * Wire order is clubId, castleId, a short length, then the optional bytes; Read consumes exactly
 * what Write emits in that sequence.
 */
using UnityEngine;

/// <summary>
/// 购买挑战
/// </summary>
public class CG_Club_BuyChallenge_Info_Msg
{
	/// <summary>
	/// 军团ID
	/// </summary>
	public int clubId;
    /// <summary>
    /// 城池ID
    /// </summary>
    public int castleId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Club_BuyChallenge_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
        castleId = reader.readInt();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
        writer.writeInt(castleId);

		// Length and bytes go out only when optionalData is non-null and sized exactly
		// optionalSize; else a lone 0 is written.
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
