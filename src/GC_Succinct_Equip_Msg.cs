/// <summary>
/// Moves a feedback int, a nested EquipCurSuccinct that serializes itself, and an optional byte
/// block between the wire and fields. Write sends the bytes only when their count equals
/// optionalSize.
/// </summary>
public class GC_Succinct_Equip_Msg
{
	public int feedback = 0;
	public EquipCurSuccinct equipCurSuccinct = new EquipCurSuccinct();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
			equipCurSuccinct.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		equipCurSuccinct.Write(writer);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
