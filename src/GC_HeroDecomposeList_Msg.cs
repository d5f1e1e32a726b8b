/// <summary>
/// Decodes and encodes a reply of a feedback code, a list of HeroDecompose entries and an optional
/// byte trailer, in the order feedback, count, entries, trailer size, trailer bytes.
/// </summary>
public class GC_HeroDecomposeList_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<HeroDecompose> heroDecomposeList = new System.Collections.Generic.List<HeroDecompose>();
  #endregion
  
  #region Methods
  public      GC_HeroDecomposeList_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    {
      // A count of zero or less reads no entries and goes straight to the trailer size.
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
          HeroDecompose heroDecomposeList_1 = new HeroDecompose();
          heroDecomposeList_1.Read(reader);
          this.heroDecomposeList.Add(heroDecomposeList_1);
      }
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    int len = heroDecomposeList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      heroDecomposeList[i].Write(writer);
    }
    // For example, optionalSize 2 with a 2-byte array writes 2 and then both bytes.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
#endregion
