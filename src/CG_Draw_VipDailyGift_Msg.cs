/*
 * Holds only the optional trailer, written as a short count plus bytes and read back
 * symmetrically.
 */
using UnityEngine;

/// <summary>
/// 领取VIP每日赠送
/// </summary>
public class CG_Draw_VipDailyGift_Msg
{
	public short optionalSize;
	public byte[] optionalData;

	public CG_Draw_VipDailyGift_Msg()
	{
	}

	public void Read(MsgReader reader)
	{

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{

		// Negative sizes always write 0, since no array Length can equal them.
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
