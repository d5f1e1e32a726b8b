/*
 * Moves a SubCustomsCountData and a list of WarDailyPvp waves between a MsgReader and a MsgWriter.
 * The fixed order is feedback, the SubCustoms bean, an int wave count and the waves, then a short
 * length with optional bytes. Read and Write must change together to stay in step.
 */
using System.Collections.Generic;

/// <summary>
/// Daily-instance challenge counts and waves.
/// </summary>
public class GC_WarDaily_ChallengeTimes_Msg {
  public int feedback;
  /// <summary>
  /// Created with the object, so Read fills it in place.
  /// </summary>
  public SubCustomsCountData SubCustoms = new SubCustomsCountData();
  public List<WarDailyPvp> WaveInfoList = new List<WarDailyPvp>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.SubCustoms.Read(reader);
    int WaveInfoListCount = reader.readInt();
    for (int i = 0; i < WaveInfoListCount; i++) {
      WarDailyPvp item = new WarDailyPvp();
      item.Read(reader);
      // Waves are appended, so a reused instance keeps earlier ones.
      this.WaveInfoList.Add(item);
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    this.SubCustoms.Write(writer);
    writer.writeInt(this.WaveInfoList.Count);
    for (int i = 0; i < this.WaveInfoList.Count; i++) {
      this.WaveInfoList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
