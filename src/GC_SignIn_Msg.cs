/// <summary>
/// Serializes a feedback int, then a nested SignInInfo that reads and writes its own fields, then
/// an optional byte block behind a short length. Read and Write use one fixed order.
/// </summary>
public class GC_SignIn_Msg
{
	public int feedback = 0;
	public SignInInfo signInInfo = new SignInInfo();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
			signInInfo.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		signInInfo.Write(writer);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
