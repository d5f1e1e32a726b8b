/*
 * Reads and writes one mail in a fixed binary order: key, title, title parameters, content,
 * content parameters, rewards, status, createtime, battleinfoid, then a short size and that many
 * optional bytes. Each list is prefixed by its count, so Read and Write must keep this order in
 * step.
 */
using System.Collections.Generic;

/// <summary>
/// One mail: its texts with their parameters, attached rewards and state.
/// </summary>
public class Email {
  public long key;
  public string title;
  public List<string> titleParamList = new List<string>();
  public string content;
  public List<string> contentParamList = new List<string>();
  public List<RewardData> rewardDataList = new List<RewardData>();
  public int status;
  public long createtime;
  public long battleinfoid;
  public short optionalSize;
  public byte[] optionalData;

  /// <summary>
  /// Read appends to the lists without clearing them, so it expects a fresh Email.
  /// </summary>
  public void Read(MsgReader reader) {
    this.key = reader.readLong();
    this.title = reader.readUTF();
    int titleParamListCount = reader.readInt();
    for (int i = 0; i < titleParamListCount; i++) {
      this.titleParamList.Add(reader.readUTF());
    }
    this.content = reader.readUTF();
    int contentParamListCount = reader.readInt();
    for (int i = 0; i < contentParamListCount; i++) {
      this.contentParamList.Add(reader.readUTF());
    }
    // Each RewardData reads its own fields from the shared reader, in turn.
    int rewardDataListCount = reader.readInt();
    for (int i = 0; i < rewardDataListCount; i++) {
      RewardData item = new RewardData();
      item.Read(reader);
      this.rewardDataList.Add(item);
    }
    this.status = reader.readInt();
    this.createtime = reader.readLong();
    this.battleinfoid = reader.readLong();
    this.optionalSize = reader.readShort();
    // A size of 0 or less reads no bytes and leaves optionalData null.
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(this.key);
    writer.writeUTF(this.title);
    writer.writeInt(this.titleParamList.Count);
    for (int i = 0; i < this.titleParamList.Count; i++) {
      writer.writeUTF(this.titleParamList[i]);
    }
    writer.writeUTF(this.content);
    writer.writeInt(this.contentParamList.Count);
    for (int i = 0; i < this.contentParamList.Count; i++) {
      writer.writeUTF(this.contentParamList[i]);
    }
    writer.writeInt(this.rewardDataList.Count);
    for (int i = 0; i < this.rewardDataList.Count; i++) {
      this.rewardDataList[i].Write(writer);
    }
    writer.writeInt(this.status);
    writer.writeLong(this.createtime);
    writer.writeLong(this.battleinfoid);
    // Optional bytes are written only when the size is nonzero and matches the array. For example,
    // a size of 3 with a 2-byte array writes just a 0 size.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
