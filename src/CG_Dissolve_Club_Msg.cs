/*
 * Serializes one int, clubId, followed by a short length and that many optional bytes, in matching
 * order for Read and Write.
 */
using UnityEngine;

/// <summary>
/// 解散军团
/// </summary>
public class CG_Dissolve_Club_Msg
{
	public int clubId;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Dissolve_Club_Msg()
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

		// Inconsistent size and array produce a bare 0 count.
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
