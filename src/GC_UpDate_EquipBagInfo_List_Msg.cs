/*
 * Serializes three ints, a count-prefixed list of EquipBagInfo entries, and an optional byte block
 * with a short length prefix. Each entry handles its own fields, and Write emits everything in the
 * order Read consumes it.
 */
using System.Collections.Generic;

public class GC_UpDate_EquipBagInfo_List_Msg
{
	public int feedback = 0;
	public int bagType = 0;
	public int statusType = 0;
	public List<EquipBagInfo> updateEquipBagList = new List<EquipBagInfo>();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		bagType = reader.readInt();
		statusType = reader.readInt();
		// A count of zero or less yields no entries. New entries are appended to
		// updateEquipBagList without clearing it first.
		int listLen = reader.readInt();
		for (int i = 0; i < listLen; i++) {
			EquipBagInfo _tmpUpdateEquipBagList = new EquipBagInfo();
			_tmpUpdateEquipBagList.Read(reader);
			updateEquipBagList.Add(_tmpUpdateEquipBagList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(bagType);
		writer.writeInt(statusType);
		int updateEquipBagListLen = updateEquipBagList.Count;
		writer.writeInt(updateEquipBagListLen);
		for (int i = 0; i < updateEquipBagListLen; i++) {
			updateEquipBagList[i].Write(writer);
		}
		// The bytes go out only when the array length equals optionalSize. Size 3 with a 2-byte
		// array sends a 0 length.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
