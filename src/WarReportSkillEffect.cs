/// <summary>
/// Battle report of one skill effect: its type, how often it went off, its hits and critical hits,
/// and the total of their values.
/// </summary>
public class WarReportSkillEffect
{
    public int skillEffectId;
    public short type;
    public int effectCount;
    public int hitCount;
    public int hitCritCount;
    public long totalValue;

    public void Read(MsgReader reader)
    {
        skillEffectId = reader.readInt();
        type = reader.readShort();
        effectCount = reader.readInt();
        hitCount = reader.readInt();
        hitCritCount = reader.readInt();
        totalValue = reader.readLong();
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(skillEffectId);
        writer.writeShort(type);
        writer.writeInt(effectCount);
        writer.writeInt(hitCount);
        writer.writeInt(hitCritCount);
        writer.writeLong(totalValue);
    }
}
