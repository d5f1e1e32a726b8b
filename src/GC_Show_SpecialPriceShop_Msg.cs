/*
 * Moves an int pair, a long, a count-prefixed list of SpecialPriceShopInfo entries and an optional
 * byte block between the wire and public fields. Write emits each field in exactly the order Read
 * consumes it, and each list entry handles its own fields.
 */
using System.Collections.Generic;

public class GC_Show_SpecialPriceShop_Msg
{
	public int feedback = 0;
	public int shopType = 0;
	public long reFreshcdTime = 0;
	public List<SpecialPriceShopInfo> specialPriceShopInfoList = new List<SpecialPriceShopInfo>();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		shopType = reader.readInt();
		// This field is eight bytes wide, unlike the ints around it. Reading it as an int would
		// shift every later field out of place.
		reFreshcdTime = reader.readLong();
		int listLen = reader.readInt();
		for (int i = 0; i < listLen; i++) {
			SpecialPriceShopInfo _tmpSpecialPriceShopInfoList = new SpecialPriceShopInfo();
			_tmpSpecialPriceShopInfoList.Read(reader);
			specialPriceShopInfoList.Add(_tmpSpecialPriceShopInfoList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(shopType);
		writer.writeLong(reFreshcdTime);
		int specialPriceShopInfoListLen = specialPriceShopInfoList.Count;
		writer.writeInt(specialPriceShopInfoListLen);
		for (int i = 0; i < specialPriceShopInfoListLen; i++) {
			specialPriceShopInfoList[i].Write(writer);
		}
		// The bytes go out only when optionalData holds exactly optionalSize bytes. Otherwise a 0
		// length is written.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
