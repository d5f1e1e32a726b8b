/*
 * Carries clumName as a UTF string, then limitCond, limitLv and limitVipLv as ints, then the
 * optional length-prefixed bytes; Read and Write follow this order exactly.
 */
using UnityEngine;

/// <summary>
/// 创建军团
/// </summary>
public class CG_Create_Club_Msg
{
	public string clumName;
	public int limitCond;
	public int limitLv;
	public int limitVipLv;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Create_Club_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		// The string comes first, so the ints are read only after readUTF consumes it.
		clumName = reader.readUTF();
		limitCond = reader.readInt();
		limitLv = reader.readInt();
		limitVipLv = reader.readInt();

		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeUTF(clumName);
		writer.writeInt(limitCond);
		writer.writeInt(limitLv);
		writer.writeInt(limitVipLv);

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
