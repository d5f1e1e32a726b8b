/*
 * Carries no fields of its own, only an optional byte block sent as a short count and the bytes it
 * counts.
 */
using UnityEngine;

/// <summary>
/// 客户端通知服务器删除邮件
/// </summary>
public class CG_Delete_Email_Msg
{
	public short optionalSize;
	public byte[] optionalData;

	public CG_Delete_Email_Msg()
	{
	}

	public void Read(MsgReader reader)
	{

		// Lengths of 0 or below read no payload.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{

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
