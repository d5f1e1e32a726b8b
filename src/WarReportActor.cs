/*
 * Carries one actor's totals from a battle report and moves them to and from a message stream.
 * Read and Write walk the same fixed sequence of seventeen scalar fields, then a count-prefixed
 * list of WarReportSkill entries that each serialize their own nested lists, so the two methods
 * must stay in lockstep.
 */
using System.Collections.Generic;

/// <summary>
/// What one actor did in a battle: its hits, crits, dodges and parries given (hit...) and taken
/// (be...), the skills that hit it and the cures it got, with their totals, its deaths, and its
/// skills.
/// </summary>
public class WarReportActor
{
    public int hitCount;
    public int critCount;
    public int dodgeCount;
    public int parryCount;
    /// <summary>
    /// The four totals are longs and the counts beside them are ints, so these four fields alone
    /// use readLong and writeLong.
    /// </summary>
    public long hitTotal;
    public int beHitCount;
    public int beCritCount;
    public int beDodgeCount;
    public int beParryCount;
    public long beHitTotal;
    public int beSkillCount;
    public int beSkillCritCount;
    public long beSkillTotal;
    public int beCureCount;
    public int beCureCritCount;
    public long beCureTotal;
    public int dieCount;
    public List<WarReportSkill> reportSkillList = new List<WarReportSkill>();

    /// <summary>
    /// Fields must be read in exactly the order Write emits them; moving or retyping one field
    /// shifts every value after it.
    /// </summary>
    public void Read(MsgReader reader)
    {
        hitCount = reader.readInt();
        critCount = reader.readInt();
        dodgeCount = reader.readInt();
        parryCount = reader.readInt();
        hitTotal = reader.readLong();
        beHitCount = reader.readInt();
        beCritCount = reader.readInt();
        beDodgeCount = reader.readInt();
        beParryCount = reader.readInt();
        beHitTotal = reader.readLong();
        beSkillCount = reader.readInt();
        beSkillCritCount = reader.readInt();
        beSkillTotal = reader.readLong();
        beCureCount = reader.readInt();
        beCureCritCount = reader.readInt();
        beCureTotal = reader.readLong();
        dieCount = reader.readInt();
        // Skills arrive as a count followed by that many entries, and a count of zero or less adds
        // none. The loop appends to reportSkillList without clearing it, so reading twice into one
        // object keeps the skills from the first read.
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            WarReportSkill skill = new WarReportSkill();
            skill.Read(reader);
            reportSkillList.Add(skill);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(hitCount);
        writer.writeInt(critCount);
        writer.writeInt(dodgeCount);
        writer.writeInt(parryCount);
        writer.writeLong(hitTotal);
        writer.writeInt(beHitCount);
        writer.writeInt(beCritCount);
        writer.writeInt(beDodgeCount);
        writer.writeInt(beParryCount);
        writer.writeLong(beHitTotal);
        writer.writeInt(beSkillCount);
        writer.writeInt(beSkillCritCount);
        writer.writeLong(beSkillTotal);
        writer.writeInt(beCureCount);
        writer.writeInt(beCureCritCount);
        writer.writeLong(beCureTotal);
        writer.writeInt(dieCount);
        writer.writeInt(reportSkillList.Count);
        for (int i = 0; i < reportSkillList.Count; i++)
        {
            reportSkillList[i].Write(writer);
        }
    }
}
