/// <summary>
/// Reads and writes an int, a single byte and an optional short-length byte block, in the same
/// order both ways. Bytes are read only when the length read is above zero.
/// </summary>
public class GC_Show_VipDailyGift_Msg
{
	public int feedback = 0;
	public byte isDraw = 0;
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		isDraw = reader.readByte();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeByte(isDraw);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
