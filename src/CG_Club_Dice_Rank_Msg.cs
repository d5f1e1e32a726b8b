using UnityEngine;

/// <summary>
/// Has no fields of its own; only an optional byte block, sent as a short length plus that many
/// bytes.
/// </summary>
public class CG_Club_Dice_Rank_Msg
{
	public short optionalSize;
	public byte[] optionalData;

	public CG_Club_Dice_Rank_Msg()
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

		// A negative size always lands here, as no Length can match it.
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
