/// <summary>
/// State of one task.
/// </summary>
public class TaskInfoData {
  public int taskId;
  public int taskState;
  public int taskNewState;
  public int count;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Reads the fields in the same order Write writes them: four ints, a short length, then that
  /// many bytes. When the length is zero or negative, no bytes are read and optionalData keeps
  /// whatever it held before.
  /// </summary>
  public void Read(MsgReader reader) {
    this.taskId = reader.readInt();
    this.taskState = reader.readInt();
    this.taskNewState = reader.readInt();
    this.count = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.taskId);
    writer.writeInt(this.taskState);
    writer.writeInt(this.taskNewState);
    writer.writeInt(this.count);
    // A missing array, or one whose length differs from optionalSize, is written as length 0 with
    // no bytes. The length on the wire therefore always matches the bytes that follow it.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
