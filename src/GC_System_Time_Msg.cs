/// <summary>
/// Carries a feedback int, an eight-byte long, and an optional short-length byte block, in one
/// order shared by Read and Write. The block's bytes are written only when their count matches
/// optionalSize.
/// </summary>
public class GC_System_Time_Msg
{
	public int feedback = 0;
	public long time = 0;
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		time = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeLong(time);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
