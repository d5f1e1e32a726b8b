/// <summary>
/// Reads and writes a feedback int, then a nested ArenaInfo that serializes its own fields, then an
/// optional byte block behind a short length, using one fixed order shared by Read and Write.
/// </summary>
public class GC_Show_RoleHero_Msg
{
	public int feedback = 0;
	public ArenaInfo arenaInfo = new ArenaInfo();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
			arenaInfo.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		arenaInfo.Write(writer);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
