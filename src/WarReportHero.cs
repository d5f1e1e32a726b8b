/// <summary>
/// Battle report of one hero: whose, which, the tower it stood on (-1 none) and what it did.
/// </summary>
public class WarReportHero
{
    public long roleKey;
    public int heroId;
    public short towerIndex;
    public WarReportActor reportActor = new WarReportActor();

    public void Read(MsgReader reader)
    {
        roleKey = reader.readLong();
        heroId = reader.readInt();
        towerIndex = reader.readShort();
        reportActor.Read(reader);
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(roleKey);
        writer.writeInt(heroId);
        writer.writeShort(towerIndex);
        reportActor.Write(writer);
    }
}
