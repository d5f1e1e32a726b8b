/*
 * Carries clubId, then giftKey as a long, then clubGiftType, then the optional length-prefixed
 * bytes; Read and Write must keep this mixed int-long-int order aligned.
 */
using UnityEngine;

/// <summary>
/// 领取军团奖励
/// </summary>
public class CG_GetClubGift_Msg
{
	public int clubId;
	public long giftKey;
	public int clubGiftType;
	public short optionalSize;
	public byte[] optionalData;

	public CG_GetClubGift_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
		giftKey = reader.readLong();
		clubGiftType = reader.readInt();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
		writer.writeLong(giftKey);
		writer.writeInt(clubGiftType);

		// The count and bytes go out only when the array exists and its Length equals
		// optionalSize.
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
