/*
 * Carries cdk as a UTF string, then an optional byte block prefixed with its short length; Read
 * and Write use the same order.
 */
using UnityEngine;

/// <summary>
/// 领取cdk
/// </summary>
public class CG_Draw_Cdk_Msg
{
	/// <summary>
	/// 兑换码
	/// </summary>
	public string cdk;
	public short optionalSize;
	public byte[] optionalData;

	public CG_Draw_Cdk_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		cdk = reader.readUTF();

		// The length is read only after the string has been consumed.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeUTF(cdk);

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
