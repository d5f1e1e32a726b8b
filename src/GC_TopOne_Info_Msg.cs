/// <summary>
/// Serializes a feedback int, a string through readUTF and writeUTF, and an optional short-length
/// byte block, in the same order both ways. topOne starts as null until Read fills it.
/// </summary>
public class GC_TopOne_Info_Msg
{
	public int feedback = 0;
	public string topOne = null;
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		topOne = reader.readUTF();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeUTF(topOne);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
