/// <summary>
/// Reads and writes a feedback int, a nested EquipFinishSuccinct handling its own fields, and a
/// short-length optional byte block. Read and Write must keep this same order.
/// </summary>
public class GC_SuccinctPromotion_Equip_Msg
{
	public int feedback = 0;
	public EquipFinishSuccinct equipFinishSuccinct = new EquipFinishSuccinct();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
			equipFinishSuccinct.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		equipFinishSuccinct.Write(writer);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
