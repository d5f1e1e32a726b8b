/// <summary>
/// 返回膜拜
/// </summary>
public class GC_Show_Worship_Msg
{
	public int feedback = 0;
	public int useWorship = 0;
    public int canBallot = 0;
	public short optionalSize = 0;
	public byte[] optionalData = null;

	/// <summary>
	/// Reads three ints in order, then a short length and that many bytes, but only when that
	/// length is above zero.
	/// </summary>
	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		useWorship = reader.readInt();
        canBallot = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(useWorship);
        writer.writeInt(canBallot);
		// A 0 length is written unless optionalData holds exactly optionalSize bytes, which keeps
		// the length prefix true to the bytes that follow.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
