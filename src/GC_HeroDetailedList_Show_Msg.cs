/// <summary>
/// Carries a feedback code, a list of HeroAttributeBean entries and an optional byte trailer, with
/// an int count before the entries on both sides.
/// </summary>
public class GC_HeroDetailedList_Show_Msg {
  #region Attributes
  public int feedback;
  public short optionalSize;
  public byte[] optionalData;
  public System.Collections.Generic.List<HeroAttributeBean> showHeroDetailedList = new System.Collections.Generic.List<HeroAttributeBean>();
  #endregion

  #region Methods
  public      GC_HeroDetailedList_Show_Msg() {
  }

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    {
      int len = reader.readInt();
      for (int i = 0; i < len;i++) {
           // Each HeroAttributeBean is new and filled by its own Read before being appended, so
           // entries from earlier reads on the same instance stay in the list.
           HeroAttributeBean showHeroDetailedList_1 = new HeroAttributeBean();
          showHeroDetailedList_1.Read(reader);
          this.showHeroDetailedList.Add(showHeroDetailedList_1);
      }
    }
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    int len = showHeroDetailedList.Count;
    writer.writeInt(len);
    for (int i = 0; i<len;i++) {
      showHeroDetailedList[i].Write(writer);
    }
    // A null optionalData writes a 0 size.
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }

  #endregion
}
