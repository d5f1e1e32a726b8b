/*
 * Carries teamNum as an int, then an optional byte block prefixed with its short length, using one
 * field order for both Read and Write.
 */
using UnityEngine;

/// <summary>
/// 打比赛报名请求
/// </summary>
public class CG_ContestSignup_Msg
{
	public int teamNum;
	public short optionalSize;
	public byte[] optionalData;

	public CG_ContestSignup_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		teamNum = reader.readInt();

		optionalSize = reader.readShort();
		// Non-positive lengths skip the payload read.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(teamNum);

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
