/*
 * Moves two ints, a count-prefixed list of ItemBagInfo entries, and an optional short-length byte
 * block between the wire and public fields. Each entry serializes itself, and Write mirrors Read's
 * order.
 */
using System.Collections.Generic;

public class GC_UpDate_ItemBagInfo_List_Msg
{
	public int feedback = 0;
	public int bagType = 0;
	public List<ItemBagInfo> updateItemBagList = new List<ItemBagInfo>();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		bagType = reader.readInt();
		// A zero or negative count adds nothing. Entries are appended, so a reused instance keeps
		// entries from earlier reads.
		int listLen = reader.readInt();
		for (int i = 0; i < listLen; i++) {
			ItemBagInfo _tmpUpdateItemBagList = new ItemBagInfo();
			_tmpUpdateItemBagList.Read(reader);
			updateItemBagList.Add(_tmpUpdateItemBagList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(bagType);
		int updateItemBagListLen = updateItemBagList.Count;
		writer.writeInt(updateItemBagListLen);
		for (int i = 0; i < updateItemBagListLen; i++) {
			updateItemBagList[i].Write(writer);
		}
		// A 0 length is written whenever optionalData is missing or its size differs from
		// optionalSize.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
