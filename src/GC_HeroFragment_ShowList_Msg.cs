/// <summary>
/// Serializes a reply of a feedback code, a list of HeroFragmentMsgBean entries and an optional
/// byte trailer. Read and Write agree on the order feedback, count, entries, trailer size, trailer
/// bytes.
/// </summary>
public class GC_HeroFragment_ShowList_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<HeroFragmentMsgBean> showHeroFragmentList = new System.Collections.Generic.List<HeroFragmentMsgBean>();
  #endregion
  
  #region Methods
  public      GC_HeroFragment_ShowList_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    {
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
        HeroFragmentMsgBean showHeroFragmentList_1 = new HeroFragmentMsgBean();
        showHeroFragmentList_1.Read(reader);
        this.showHeroFragmentList.Add(showHeroFragmentList_1);
      }
    }
    // optionalData is assigned only for a positive size, so after reading a 0 size it stays null
    // on a fresh instance.
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    // The count comes from the list at write time, and every element must be non-null.
    int len = showHeroFragmentList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      showHeroFragmentList[i].Write(writer);
    }
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }

  #endregion
}
