/*
 * Moves a feedback int, a count-prefixed list of Email entries that each read and write
 * themselves, and an optional short-length byte block. Read and Write share one field order.
 */
using System.Collections.Generic;

public class GC_UpDate_Email_List_Msg
{
	public int feedback = 0;
	public List<Email> updateEmailList = new List<Email>();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		// A zero or negative count adds no entries. Read appends to updateEmailList, so an
		// instance read twice holds both batches.
		int listLen = reader.readInt();
		for (int i = 0; i < listLen; i++) {
			Email _tmpUpdateEmailList = new Email();
			_tmpUpdateEmailList.Read(reader);
			updateEmailList.Add(_tmpUpdateEmailList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		int updateEmailListLen = updateEmailList.Count;
		writer.writeInt(updateEmailListLen);
		for (int i = 0; i < updateEmailListLen; i++) {
			updateEmailList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
