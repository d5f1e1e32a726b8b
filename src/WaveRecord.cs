/*
 * Collects the battle report for one wave in a single static instance: player skill use, per-hero,
 * per-summon and per-monster entries, and interactive skills. Init resets the data at the start of
 * a wave. The lookup helpers find an entry by ID or create and append one, so callers can add to
 * entries without checking they exist. BattleEnd stores the times and reward value and turns the
 * summed ta fields into averages once per wave.
 */
using System.Collections.Generic;

public class WaveRecord
{
    public WarReportInfo warReportInfo = new WarReportInfo();
    public WarReportUser warReportUser = new WarReportUser();
    public List<WarReportHero> warReportHero = new List<WarReportHero>();
    public List<WarReportMonster> warReportHeroCall = new List<WarReportMonster>();
    public List<WarReportMonster> warReportMonster = new List<WarReportMonster>();
    public List<WarReportSkill> warReportInteractSkill = new List<WarReportSkill>();
    public long ep;
    public static bool isRecording;
    public static WaveRecord instance;

    /// <summary>
    /// Creates the instance on first use and keeps it, so warReoprtCode keeps counting up across
    /// waves.
    /// </summary>
    public static void Init(int waveId)
    {
        if (instance == null)
        {
            instance = new WaveRecord();
        }
        instance.InitData(waveId);
    }

    public void InitData(int waveId)
    {
        isRecording = true;
        ep = 0;
        warReportInfo.warReoprtCode += 1;
        warReportInfo.roleUid = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        warReportInfo.waveId = waveId;
        warReportInfo.battleTime = 0;
        instance.warReportInfo.realBattleTime = 0;
        warReportUser.cs = 0;
        warReportUser.ct = 0;
        warReportUser.ds = 0;
        warReportUser.dt = 0;
        warReportHero.Clear();
        warReportHeroCall.Clear();
        warReportMonster.Clear();
        warReportInteractSkill.Clear();
    }

    /// <summary>
    /// Does nothing unless recording, so a second call for the same wave changes nothing. Times are
    /// stored in tenths of a second and a negative heart is stored as 0.
    /// </summary>
    public static void BattleEnd(float time, float unscaledTime, long heart)
    {
        if (isRecording)
        {
            instance.warReportInfo.battleTime = GetShortTime(time);
            instance.warReportInfo.realBattleTime = GetShortTime(unscaledTime);
            if (heart < 0)
            {
                heart = 0;
            }
            instance.ep = heart;
            foreach (WarReportMonster info in instance.warReportHeroCall)
            {
                // Entries with no counted monsters have tl, ta and ts zeroed. Otherwise ta becomes
                // a per-monster average; e.g. ta 90 with monsterCount 3 becomes 30.
                if (info.monsterCount == 0)
                {
                    info.tl = info.ta = info.ts = 0;
                }
                else
                {
                    info.ta /= info.monsterCount;
                }
            }
            foreach (WarReportMonster info in instance.warReportMonster)
            {
                if (info.monsterCount == 0)
                {
                    info.tl = info.ta = info.ts = 0;
                }
                else
                {
                    info.ta /= info.monsterCount;
                }
            }
            isRecording = false;
        }
    }

    /// <summary>
    /// Drag casts count in ds and dt, other casts in cs and ct; the totals count every cast and the
    /// s fields only successes. This does not check isRecording.
    /// </summary>
    public static void CastSkill(bool isDrag, bool isSuccess)
    {
        if (isDrag)
        {
            if (isSuccess)
            {
                instance.warReportUser.ds += 1;
            }
            instance.warReportUser.dt += 1;
        }
        else
        {
            if (isSuccess)
            {
                instance.warReportUser.cs += 1;
            }
            instance.warReportUser.ct += 1;
        }
    }

    /// <summary>
    /// Finds or creates the skill entry for the actor. With a null report, a new entry is returned
    /// that is not stored anywhere.
    /// </summary>
    public static WarReportSkill GetSkill(WarReportActor report, int skillId)
    {
        WarReportSkill warSkill = null;
        if (report != null)
        {
            foreach (WarReportSkill info in report.reportSkillList)
            {
                if (info.skillId == skillId)
                {
                    warSkill = info;
                    break;
                }
            }
        }
        if (warSkill == null)
        {
            warSkill = new WarReportSkill();
            warSkill.skillId = skillId;
            if (report != null)
            {
                report.reportSkillList.Add(warSkill);
            }
        }
        return warSkill;
    }

    /// <summary>
    /// Finds or creates the effect entry on the skill, so repeated calls with one ID share an
    /// entry.
    /// </summary>
    public static WarReportSkillEffect GetSkillEffect(WarReportSkill reportSkill, int skillEffectId)
    {
        WarReportSkillEffect effect = null;
        foreach (WarReportSkillEffect info in reportSkill.reportSkillEffectList)
        {
            if (info.skillEffectId == skillEffectId)
            {
                effect = info;
                break;
            }
        }
        if (effect == null)
        {
            effect = new WarReportSkillEffect();
            effect.skillEffectId = skillEffectId;
            reportSkill.reportSkillEffectList.Add(effect);
        }
        return effect;
    }

    public static WarReportBuff GetBuff(WarReportSkill reportSkill, int buffId)
    {
        WarReportBuff buff = null;
        foreach (WarReportBuff info in reportSkill.reportBuffList)
        {
            if (info.buffId == buffId)
            {
                buff = info;
                break;
            }
        }
        if (buff == null)
        {
            buff = new WarReportBuff();
            buff.buffId = buffId;
            reportSkill.reportBuffList.Add(buff);
        }
        return buff;
    }

    /// <summary>
    /// Finds or creates an interactive skill entry in the same list that GetSkill(int) uses.
    /// </summary>
    public static WarReportSkill GetInteractSkill(int skillId)
    {
        WarReportSkill warSkill = null;
        foreach (WarReportSkill info in instance.warReportInteractSkill)
        {
            if (info.skillId == skillId)
            {
                warSkill = info;
                break;
            }
        }
        if (warSkill == null)
        {
            warSkill = new WarReportSkill();
            warSkill.skillId = skillId;
            instance.warReportInteractSkill.Add(warSkill);
        }
        return warSkill;
    }

    /// <summary>
    /// Converts seconds to tenths, capped at 30000, which fits in a short. Example: 12.34 s gives
    /// 123.4, stored as 123.
    /// </summary>
    public static short GetShortTime(float time)
    {
        time *= 10f;
        if (time > 30000f)
        {
            time = 30000f;
        }
        return (short)time;
    }

    /// <summary>
    /// Sums deaths times the template score over monsters whose score is positive. Example: 4
    /// deaths at score 15 adds 60.
    /// </summary>
    public static int GetScoreMonsterDead()
    {
        int score = 0;
        foreach (WarReportMonster info in instance.warReportMonster)
        {
            MonsterTemplateVO monsterTmpl = MonsterTemplateVODataCenter.GetTemplateVO(info.monsterId);
            if (monsterTmpl != null)
            {
                if (monsterTmpl.score > 0)
                {
                    score += info.reportActor.dieCount * monsterTmpl.score;
                }
            }
        }
        return score;
    }

    /// <summary>
    /// Finds the entry for this owner and hero ID pair, or appends a new one.
    /// </summary>
    public static WarReportHero GetHero(long roleKey, int heroId)
    {
        foreach (WarReportHero info in instance.warReportHero)
        {
            if (info.heroId == heroId && info.roleKey == roleKey)
            {
                return info;
            }
        }
        WarReportHero warReportHero = new WarReportHero();
        warReportHero.roleKey = roleKey;
        warReportHero.heroId = heroId;
        instance.warReportHero.Add(warReportHero);
        return warReportHero;
    }

    public static void RemoveHero(WarReportHero wr)
    {
        instance.warReportHero.Remove(wr);
    }

    /// <summary>
    /// New summon and monster entries start ts at short.MaxValue rather than 0. BattleEnd zeroes it
    /// only for entries with no counted monsters.
    /// </summary>
    public static WarReportMonster GetSummon(int monsterId)
    {
        foreach (WarReportMonster info in instance.warReportHeroCall)
        {
            if (info.monsterId == monsterId)
            {
                return info;
            }
        }
        WarReportMonster warReportMonster = new WarReportMonster();
        warReportMonster.monsterId = monsterId;
        warReportMonster.ts = short.MaxValue;
        instance.warReportHeroCall.Add(warReportMonster);
        return warReportMonster;
    }

    public static WarReportMonster GetMonster(int monsterId)
    {
        foreach (WarReportMonster info in instance.warReportMonster)
        {
            if (info.monsterId == monsterId)
            {
                return info;
            }
        }
        WarReportMonster warReportMonster = new WarReportMonster();
        warReportMonster.monsterId = monsterId;
        warReportMonster.ts = short.MaxValue;
        instance.warReportMonster.Add(warReportMonster);
        return warReportMonster;
    }

    public static WarReportSkill GetSkill(int skillId)
    {
        foreach (WarReportSkill info in instance.warReportInteractSkill)
        {
            if (info.skillId == skillId)
            {
                return info;
            }
        }
        WarReportSkill warReportSkill = new WarReportSkill();
        warReportSkill.skillId = skillId;
        instance.warReportInteractSkill.Add(warReportSkill);
        return warReportSkill;
    }
}
