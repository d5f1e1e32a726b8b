/*
 * Writes contributeId before clubId, then the optional byte block with its short count; Read takes
 * the fields in that same order, so swapping them would corrupt both.
 */
using UnityEngine;

/// <summary>
/// 献祭请求
/// </summary>
public class CG_Contribution_Msg
{
	public int contributeId;
	public int clubId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Contribution_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		contributeId = reader.readInt();
		clubId = reader.readInt();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(contributeId);
		writer.writeInt(clubId);

		// Mismatched block details fall back to a 0 count.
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
