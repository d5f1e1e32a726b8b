/// <summary>
/// Moves two ints and a trailing optional byte block between MsgReader and MsgWriter. The block is
/// read only for a positive length, and written only when the array length matches optionalSize.
/// </summary>
public class GC_Smelter_Recover_Msg
{
	public int feedback = 0;
	public int smelter = 0;
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		smelter = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(smelter);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
