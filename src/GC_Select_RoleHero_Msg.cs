/// <summary>
/// One hero of a player, in full.
/// </summary>
public class GC_Select_RoleHero_Msg {
  public int feedback;
  /// <summary>
  /// Created up front, so Read fills it in place; setting it to null would make both Read and Write
  /// throw.
  /// </summary>
  public HeroAttributeBean showHeroDetailed = new HeroAttributeBean();
  public short optionalSize;
  public byte[] optionalData;

  public void Read(MsgReader reader) {
    this.feedback = reader.readInt();
    // The nested hero record is decoded inline between feedback and the trailer, taking however
    // many bytes its own Read consumes.
    this.showHeroDetailed.Read(reader);
    this.optionalSize = reader.readShort();
    if (this.optionalSize > 0) {
      this.optionalData = reader.readBytes(this.optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(this.feedback);
    this.showHeroDetailed.Write(writer);
    if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(this.optionalSize);
      writer.writeBytes(this.optionalData);
    }
  }
}
