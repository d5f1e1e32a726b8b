/// <summary>
/// Battle report of one kind of monster (or summon): how many came, their longest (tl), average
/// (ta) and shortest (ts) life in tenths of a second, and what they did.
/// </summary>
public class WarReportMonster
{
    public int monsterId;
    public short monsterCount;
    public short tl;
    public short ta;
    public short ts;
    public WarReportActor reportActor = new WarReportActor();

    public void Read(MsgReader reader)
    {
        monsterId = reader.readInt();
        monsterCount = reader.readShort();
        tl = reader.readShort();
        ta = reader.readShort();
        ts = reader.readShort();
        reportActor.Read(reader);
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(monsterId);
        writer.writeShort(monsterCount);
        writer.writeShort(tl);
        writer.writeShort(ta);
        writer.writeShort(ts);
        reportActor.Write(writer);
    }
}
