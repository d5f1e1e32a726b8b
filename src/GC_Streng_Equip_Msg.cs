/// <summary>
/// Carries three ints followed by an optional byte block whose short length is written first. Bytes
/// go out only when optionalData holds exactly optionalSize bytes, and are read only when the
/// length is positive.
/// </summary>
public class GC_Streng_Equip_Msg
{
	public int feedback = 0;
	public int isCrit = 0;
	public int lvUp = 0;
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		isCrit = reader.readInt();
		lvUp = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(isCrit);
		writer.writeInt(lvUp);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
