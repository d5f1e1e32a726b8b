/// <summary>
/// Progress of one daily task.
/// </summary>
public class TaskDailyData {
  public int taskId;
  public int count;
  public int isgain;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Must read in the order Write emits fields; optional bytes are read only for a positive
  /// optionalSize, otherwise optionalData keeps its prior value.
  /// </summary>
  public void Read(MsgReader reader) {
    this.taskId = reader.readInt();
    this.count = reader.readInt();
    this.isgain = reader.readInt();
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.taskId);
    writer.writeInt(this.count);
    writer.writeInt(this.isgain);
    // Writes size 0 unless optionalSize is nonzero and matches the array length; size 5 with a
    // null array sends 0 and no bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
