/*
 * Decodes and encodes the reply describing one level. Read fills the public fields and lists in a
 * fixed order, and Write emits them in exactly the same order, so the two methods must change
 * together. Each list goes on the wire as an int count followed by that many items, and each item
 * is decoded by its own type's Read. A byte trailer whose length is given by a short closes the
 * message.
 */
using System.Collections.Generic;

/// <summary>
/// One level: its waves, star gifts, hero places and first clears.
/// </summary>
public class GC_War_Info_Msg {
  public int feedback;
  public int LevelId;
  public int maxWaveId;
  public int fightNum;
  public List<WaveInfo> WaveInfoList = new List<WaveInfo>();
  public List<GiftInfo> GiftInfoList = new List<GiftInfo>();
  public List<HeroXYInfo> HeroXYInfoList = new List<HeroXYInfo>();
  public List<WarFirstKillInfo> warFirstKillInfoList = new List<WarFirstKillInfo>();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    this.LevelId = reader.readInt();
    this.maxWaveId = reader.readInt();
    this.fightNum = reader.readInt();
    // Read appends to the lists without clearing them, so decode into a fresh instance; a count of
    // zero or below leaves the list empty.
    int WaveInfoListCount = reader.readInt();
    for (int i = 0; i < WaveInfoListCount; i++) {
      WaveInfo item = new WaveInfo();
      item.Read(reader);
      this.WaveInfoList.Add(item);
    }
    int GiftInfoListCount = reader.readInt();
    for (int i = 0; i < GiftInfoListCount; i++) {
      GiftInfo item = new GiftInfo();
      item.Read(reader);
      this.GiftInfoList.Add(item);
    }
    int HeroXYInfoListCount = reader.readInt();
    for (int i = 0; i < HeroXYInfoListCount; i++) {
      HeroXYInfo item = new HeroXYInfo();
      item.Read(reader);
      this.HeroXYInfoList.Add(item);
    }
    int warFirstKillInfoListCount = reader.readInt();
    for (int i = 0; i < warFirstKillInfoListCount; i++) {
      WarFirstKillInfo item = new WarFirstKillInfo();
      item.Read(reader);
      this.warFirstKillInfoList.Add(item);
    }
    // The trailer comes last; a size of zero or less reads nothing, and optionalData stays null.
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    writer.writeInt(this.LevelId);
    writer.writeInt(this.maxWaveId);
    writer.writeInt(this.fightNum);
    writer.writeInt(this.WaveInfoList.Count);
    for (int i = 0; i < this.WaveInfoList.Count; i++) {
      this.WaveInfoList[i].Write(writer);
    }
    writer.writeInt(this.GiftInfoList.Count);
    for (int i = 0; i < this.GiftInfoList.Count; i++) {
      this.GiftInfoList[i].Write(writer);
    }
    writer.writeInt(this.HeroXYInfoList.Count);
    for (int i = 0; i < this.HeroXYInfoList.Count; i++) {
      this.HeroXYInfoList[i].Write(writer);
    }
    writer.writeInt(this.warFirstKillInfoList.Count);
    for (int i = 0; i < this.warFirstKillInfoList.Count; i++) {
      this.warFirstKillInfoList[i].Write(writer);
    }
    // A trailer is written only when optionalSize is nonzero and equals the array length. For
    // example, size 4 with 4 bytes writes 4 and then the bytes; any other case writes a single
    // zero short, so a reader skips it.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
