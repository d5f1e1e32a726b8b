/*
 * Carries chapterId then rewardId as ints, then an optional byte block behind a short length;
 * Write and Read share this layout.
 */
using UnityEngine;

public class CG_EliteWar_getReward_Msg
{
	public int chapterId;
	public int rewardId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_EliteWar_getReward_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		chapterId = reader.readInt();
		rewardId = reader.readInt();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(chapterId);
		writer.writeInt(rewardId);

		// E.g. optionalSize 2 with a 2-byte array writes 2 then the bytes; otherwise 0.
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
