/// <summary>
/// Battle report of one buff: its type, how often it was put on, its hits, and the total of their
/// values (damage counts down, cure up).
/// </summary>
public class WarReportBuff
{
    public int buffId;
    public short type;
    public int buffCount;
    public int hitCount;
    public long totalValue;

    public void Read(MsgReader reader)
    {
        buffId = reader.readInt();
        type = reader.readShort();
        buffCount = reader.readInt();
        hitCount = reader.readInt();
        totalValue = reader.readLong();
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(buffId);
        writer.writeShort(type);
        writer.writeInt(buffCount);
        writer.writeInt(hitCount);
        writer.writeLong(totalValue);
    }
}
