using System.Collections.Generic;

/// <summary>
/// Serializes two ints, a count-prefixed list of OrnamentsChipInfo entries that each read and write
/// themselves, and an optional byte block behind a short length. Write follows Read's order
/// exactly.
/// </summary>
public class GC_UpDate_OrnamentsChipInfo_List_Msg
{
	public int feedback = 0;
	public int statusType = 0;
	public List<OrnamentsChipInfo> updateOrnamentsChipList = new List<OrnamentsChipInfo>();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		statusType = reader.readInt();
		// A count of zero or less adds no entries. Read appends without clearing, so a reused
		// instance keeps older entries.
		int listLen = reader.readInt();
		for (int i = 0; i < listLen; i++) {
			OrnamentsChipInfo _tmpUpdateOrnamentsChipList = new OrnamentsChipInfo();
			_tmpUpdateOrnamentsChipList.Read(reader);
			updateOrnamentsChipList.Add(_tmpUpdateOrnamentsChipList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(statusType);
		int updateOrnamentsChipListLen = updateOrnamentsChipList.Count;
		writer.writeInt(updateOrnamentsChipListLen);
		for (int i = 0; i < updateOrnamentsChipListLen; i++) {
			updateOrnamentsChipList[i].Write(writer);
		}
		// The bytes are sent only when optionalData holds exactly optionalSize bytes. A negative
		// or zero size always sends a 0 length.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
