/*
 * Serializes clubId and selectLevel as ints, followed by an optional byte block prefixed with its
 * short length; the same field order is used by Read and Write.
 */
using UnityEngine;

/// <summary>
/// 获取关卡信息
/// </summary>
public class CG_Club_Level_Info_Msg
{
	/// <summary>
	/// 军团ID
	/// </summary>
	public int clubId;
	/// <summary>
	/// 选择的关卡
	/// </summary>
    public int selectLevel;
    public short optionalSize;
	public byte[] optionalData;

	public CG_Club_Level_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		clubId = reader.readInt();
        selectLevel = reader.readInt();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubId);
        writer.writeInt(selectLevel);

		// The block is written only when size, array and Length all agree.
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
