/*
 * Serializes one skill's battle-report entry: two ints, then a count-prefixed list of
 * WarReportSkillEffect, then a count-prefixed list of WarReportBuff, with Read and Write in the
 * same order.
 */
using System.Collections.Generic;

/// <summary>
/// Battle report of one skill: how often it was cast, and what its effects and buffs did.
/// </summary>
public class WarReportSkill
{
    public int skillId;
    public int castCount;
    public List<WarReportSkillEffect> reportSkillEffectList = new List<WarReportSkillEffect>();
    public List<WarReportBuff> reportBuffList = new List<WarReportBuff>();

    public void Read(MsgReader reader)
    {
        skillId = reader.readInt();
        castCount = reader.readInt();
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            WarReportSkillEffect effect = new WarReportSkillEffect();
            effect.Read(reader);
            reportSkillEffectList.Add(effect);
        }
        // The count variable is reused for the buffs, so every effect must be consumed before the
        // buff count is reached in the stream.
        count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            WarReportBuff buff = new WarReportBuff();
            buff.Read(reader);
            reportBuffList.Add(buff);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(skillId);
        writer.writeInt(castCount);
        writer.writeInt(reportSkillEffectList.Count);
        for (int i = 0; i < reportSkillEffectList.Count; i++)
        {
            reportSkillEffectList[i].Write(writer);
        }
        writer.writeInt(reportBuffList.Count);
        for (int i = 0; i < reportBuffList.Count; i++)
        {
            reportBuffList[i].Write(writer);
        }
    }
}
