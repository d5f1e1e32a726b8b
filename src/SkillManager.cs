/*
 * Runs one skill of a battle actor from static templates. CreateSkill loads the skill, control
 * and, for passives, trigger rows; SetSkillInfo must follow to bind the actor, derive cooldown and
 * mana cost, and build up to three effect slots. CanCast or CheckPassiveSkillTrigger gate a cast.
 * StartSkillEffects then fires the slots, starts the cooldown and charges mana, and UpdateSkill,
 * which runs on Time.deltaTime, drains the cooldown and advances effects each frame.
 */
using System;
using System.Collections.Generic;
using FengBao_StaticData;
using UnityEngine;
using Random = UnityEngine.Random;


public class SkillManager
{

    //技能数据
    public SkillTemplateVO skillTemp = null;
    /// <summary>
    /// Stays null for non-passive skills, which makes CheckPassiveSkillTrigger always return false
    /// for them.
    /// </summary>
    public SkillTriggerTemplateVO skillTriggerTemp = null;
    public SkillControlTemplateVO skillCtrlTemp = null;


    /// <summary>
    /// Slots stay null when their effectId is not positive or has no template. Slot 1 fires without
    /// a trigger check and supplies the cast radius, pre-cast time and damage-popup position.
    /// </summary>
    public SkillEffectAI skillEffectAI1 = null;
    public SkillEffectAI skillEffectAI2 = null;
    public SkillEffectAI skillEffectAI3 = null;

    //技能相关数据
    public int consumeMana = 0;
    public float skillCooldown = 0;
    /// <summary>
    /// Holds the remaining cooldown, where exactly 0 means ready; CanCast relies on that, so
    /// UpdateSkill clamps it to 0.
    /// </summary>
    public float CDTime = 0;

    //技能拥有者信息
    public ActorAIBase myActor = null;

    //Active技能发动率相关
    public float activeSkillCDPercent = 0;
    //Passive技能触发相关数据
    public SkillTriggerConditions triggerType;
    /// <summary>
    /// Counts passive triggers since SetSkillInfo; the HP-threshold conditions fire only while it
    /// is 0.
    /// </summary>
    private int triggerCount = 0;
    /// <summary>
    /// Holds the frame of the last passive trigger, allowing at most one trigger per frame.
    /// </summary>
    private int triggerFrameCount = 0;

    public SkillType skillType;

    public bool isPlaying = false;

    /// <summary>
    /// Fetched from the actor on the first cast and reused afterwards.
    /// </summary>
    public WarReportSkill report;

    /// <summary>
    /// Returns null when skillId is not positive, when the skill or control template is missing
    /// (both are looked up by skillId), or when a passive skill's triggerId1 has no row; only that
    /// last case logs. The result has no actor yet, so SetSkillInfo must run before any effect,
    /// trigger or cast method.
    /// </summary>
    public static SkillManager CreateSkill(SkillType skillT, int skillId)
    {
        if (skillId <= 0)
            return null;
        SkillTemplateVO skillTempVO = SkillTemplateVODataCenter.GetTemplateVO(skillId);
        if (skillTempVO == null)
            return null;
        SkillTriggerTemplateVO triggerTempVO = null;
        if (skillT == SkillType.Passive)
        {
            triggerTempVO = SkillTriggerTemplateVODataCenter.GetTemplateVO((int)skillTempVO.triggerId1);
            if (triggerTempVO == null)
            {
                Debug.LogError("SkillId=" + skillId + " 的 TriggerId=" + skillTempVO.triggerId1 + " 不在SkillTriggerTemplateVO表中。");
                return null;
            }
        }

        SkillControlTemplateVO ctrlTempVO = SkillControlTemplateVODataCenter.GetTemplateVO(skillId);
        if (ctrlTempVO == null)
            return null;

        SkillManager skillMan = new SkillManager();
        skillMan.skillType = skillT;
        skillMan.skillTemp = skillTempVO;
        skillMan.skillTriggerTemp = triggerTempVO;
        skillMan.skillCtrlTemp = ctrlTempVO;
        return skillMan;
    }

    /// <summary>
    /// Derives cooldown and mana cost, resets trigger and play state, and builds the slots. For
    /// example, if GetTime yields 10 and GetPercent(cdModifier) yields -0.2, skillCooldown becomes
    /// 10 × 0.8 = 8.
    /// </summary>
    public void SetSkillInfo(ActorAIBase actor, int cdModifier = 0)
    {
        myActor = actor;
        skillCooldown = StaticDataCenter.GetTime((int)skillTemp.cooldown);
        if (cdModifier != 0)
            skillCooldown *= (1 + StaticDataCenter.GetPercent(cdModifier));
        // A negative result marks a skill that starts on cooldown: -8 becomes skillCooldown 8 and
        // CDTime 8, while a positive value leaves CDTime at 0.
        if (skillCooldown < 0)
        {
            skillCooldown = -skillCooldown;
            CDTime = skillCooldown;
        }
        else
            CDTime = 0;
        activeSkillCDPercent = 1;
        consumeMana = (int)StaticDataCenter.GetMana((int)skillTemp.consume);
        if (skillTriggerTemp != null)
        {
            triggerType = (SkillTriggerConditions)skillTriggerTemp.condition;
        }
        triggerCount = 0;
        isPlaying = false;

        // Passed by ref so that only the first slot actually created gets true; if effectId1 is 0,
        // slot 2 receives it instead.
        bool showAnimation = true;
        skillEffectAI1 = InitSkillEffect(skillTemp.effectId1, skillTemp.targetId1, skillTemp.buffId1, skillTemp.startTime1, ref showAnimation);
        skillEffectAI2 = InitSkillEffect(skillTemp.effectId2, skillTemp.targetId2, skillTemp.buffId2, skillTemp.startTime2, ref showAnimation);
        skillEffectAI3 = InitSkillEffect(skillTemp.effectId3, skillTemp.targetId3, skillTemp.buffId3, skillTemp.startTime3, ref showAnimation);
    }

    /// <summary>
    /// Returns null without a log for a non-positive effectId and with an error log when the
    /// template is missing. myActor must already be set, because the effect and any summon use it.
    /// </summary>
    public SkillEffectAI InitSkillEffect(int effectId, int targetId, int buffId, int startTime, ref bool canPlayShow)
    {
        if (effectId > 0)
        {
            SkillEffectTemplateVO skillEffect = SkillEffectTemplateVODataCenter.GetTemplateVO(effectId);
            if (skillEffect != null)
            {
                SkillEffectAI skillEffectAI = new SkillEffectAI(skillType, canPlayShow);
                skillEffectAI.InitSkillEffect(myActor, skillTemp, skillCtrlTemp, skillEffect, targetId, buffId, startTime);
                canPlayShow = false;
                // A conjure effect spawns its summon here, at set-up time and at the actor's
                // current position, and is skipped when no battle is being fought.
                if (skillEffectAI.skillEffectTemp.type == (int)SkillEffectTypes.ConjureMonster)
                {
                    if (LevelManagerBattle.IsFighting())
                    {
                        LevelManagerBattle.instance.CreateSummon(skillEffectAI.skillEffectTemp, myActor.transform.position, myActor);
                    }
                }
                return skillEffectAI;
            }
            else
            {
                Debug.LogError("SkillEffectTemplateVO 中沒有effectId=" + effectId + " 的記錄");
            }
        }

        return null;
    }

    public bool IsSummon()
    {
        if (skillEffectAI1 != null && skillEffectAI1.IsSummon())
            return true;
        if (skillEffectAI2 != null && skillEffectAI2.IsSummon())
            return true;
        if (skillEffectAI3 != null && skillEffectAI3.IsSummon())
            return true;
        return false;
    }

    /// <summary>
    /// Rejects skills without trigger data, other event types, skills still on cooldown and a
    /// second trigger in the same frame, then tests the configured condition. A hit bumps
    /// triggerCount and stamps the frame but does not start the cooldown; StartSkillEffects does
    /// that.
    /// </summary>
    public bool CheckPassiveSkillTrigger(SkillTriggerConditions curTiggerType, int param)
    {
        if (skillTriggerTemp == null)
            return false;
        if (triggerType != curTiggerType)
            return false;
        if (CDTime > 0)
            return false;
        if (triggerFrameCount == Time.frameCount)
            return false;
        bool result = false;
        if (triggerType == SkillTriggerConditions.OnSomeOneHpNotEnough)   //对象血量不足
        {
            //治疗技能，检测我方所有单位
            List<ActorAIBase> friends = myActor.GetFriendList();
            foreach (ActorAIBase friend in friends)
            {
                // Compares squared distance with the squared castRadius of slot 1, avoiding a
                // square root; any living, damaged friend in range is enough.
                if ((myActor.transform.position - friend.transform.position).sqrMagnitude <=
                    skillEffectAI1.skillTargetTemp.castRadius * skillEffectAI1.skillTargetTemp.castRadius
                    && friend.actorInfo.maxHp != friend.actorInfo.curHp && friend.IsAlive())
                {
                    result = true;
                    break;
                }
            }
        }
        else if (triggerType == SkillTriggerConditions.OnHppercent)   //自己血量不足
        {
            if (triggerCount == 0 )//被动技能只能触发一次
            {
                // Fires when current HP is below the configured share of max HP: with maxHp 1000
                // and GetPercent giving 0.3, curHp 299 fires but 300 does not.
                if ((long)myActor.actorInfo.maxHp * StaticDataCenter.GetPercent((int)skillTriggerTemp.parameter) > myActor.actorInfo.curHp)
                {
                    result = true;
                }
            }
        }
        else if (triggerType == SkillTriggerConditions.BeHpPercent)     //对象血量不足
        {
            if (triggerCount == 0 )//被动技能只能触发一次
            {
                if (myActor.attackTarget != null && myActor.attackTarget.IsAvaliable() && (long)myActor.attackTarget.actorInfo.maxHp * StaticDataCenter.GetPercent((int)skillTriggerTemp.parameter) > myActor.attackTarget.actorInfo.curHp)
                {
                    result = true;
                }
            }
        }
        else if (triggerType == SkillTriggerConditions.OnCastSkill || triggerType == SkillTriggerConditions.BeforeSkill)
        {
            result = (skillTriggerTemp.parameter == param);
        }
        else if (triggerType == SkillTriggerConditions.OnPathPercent)
        {
            // parameter is divided by 100 and truncated: with 2500 the interval is 25, so param 0,
            // 25, 50 and so on fire. parameter must be at least 100, or the interval is 0 and the
            // modulo throws DivideByZeroException.
            int interval = (int)(skillTriggerTemp.parameter / 100);
            result = (param % interval == 0);
        }
        else
        {
            result = ActorAIBase.IsProbability(skillTriggerTemp.parameter);
        }
        if (result)
        {
            triggerCount++;
            triggerFrameCount = Time.frameCount;
        }
        return result;
    }

    /// <summary>
    /// Gates slots 2 and 3: a triggerId of 0 means always and a missing row means never. There are
    /// no cooldown, per-frame or once-only limits here, and OnCastSkill is a chance roll rather
    /// than a match. Unlisted conditions log an error and return false.
    /// </summary>
    public bool CheckSkillEffectTrigger(int triggerId)
    {
        if (triggerId == 0)
            return true;

        SkillTriggerTemplateVO skillTriggerTemp2 = SkillTriggerTemplateVODataCenter.GetTemplateVO(triggerId);
        if (skillTriggerTemp2 == null)
            return false;
        SkillTriggerConditions triggerType = (SkillTriggerConditions)skillTriggerTemp2.condition;
        bool result = false;
        if (triggerType == SkillTriggerConditions.OnSomeOneHpNotEnough)   //对象血量不足
        {
            //治疗技能，检测我方所有单位
            List<ActorAIBase> friends = myActor.GetFriendList();
            foreach (ActorAIBase friend in friends)
            {
                if ((myActor.transform.position - friend.transform.position).sqrMagnitude <=
                    skillEffectAI1.skillTargetTemp.castRadius * skillEffectAI1.skillTargetTemp.castRadius
                    && friend.actorInfo.maxHp != friend.actorInfo.curHp && friend.IsAlive())
                {
                    result = true;
                    break;
                }
            }
        }
        else if (triggerType == SkillTriggerConditions.OnHppercent)   //自己血量不足
        {
            if ((long)myActor.actorInfo.maxHp * StaticDataCenter.GetPercent((int)skillTriggerTemp2.parameter) > myActor.actorInfo.curHp)
            {
                result = true;
            }
        }
        else if (triggerType == SkillTriggerConditions.BeHpPercent)     //对象血量不足
        {
            if (myActor.attackTarget != null && myActor.attackTarget.IsAvaliable() && (long)myActor.attackTarget.actorInfo.maxHp * StaticDataCenter.GetPercent((int)skillTriggerTemp2.parameter) > myActor.attackTarget.actorInfo.curHp)
            {
                result = true;
            }
        }
        else if (triggerType == SkillTriggerConditions.OnCastSkill)
        {
            result = ActorAIBase.IsProbability(skillTriggerTemp2.parameter);
        }
        else
        {
            Debug.LogError("Illegal Value: condition=" + triggerType + ", triggerId=" + triggerId + " in skillId=" + skillTemp.skillId);
        }
        return result;
    }

    /// <summary>
    /// Because of &amp;&amp; short-circuiting, a failed trigger never calls ActiveSkillEffect.
    /// isPlaying is reset first, so the return value tells whether this cast started anything.
    /// </summary>
    public bool StartSkillEffects(Vector3 pos)
    {
        if (report == null)
        {
            report = myActor.GetSkillReport(skillTemp.skillId);
        }
        isPlaying = false;
        if (skillEffectAI1 != null && skillEffectAI1.ActiveSkillEffect(pos, report))
            isPlaying = true;
        if (skillEffectAI2 != null && CheckSkillEffectTrigger(skillTemp.triggerId2) && skillEffectAI2.ActiveSkillEffect(pos, report))
            isPlaying = true;
        if (skillEffectAI3 != null && CheckSkillEffectTrigger(skillTemp.triggerId3) && skillEffectAI3.ActiveSkillEffect(pos, report))
            isPlaying = true;
        // Cooldown, castCount and mana change only when at least one effect started. The camp hero
        // pays from the shared pool, an interactive unit only shows a mana ball, and other actors
        // pay nothing here.
        if (isPlaying)
        {
            TDDebug.LogSkill(string.Format("{0} cast skillId={1}", myActor.actorInfo.name, skillTemp.skillId));
            report.castCount++;
            //技能进CD
            CDTime = skillCooldown;
            if (myActor.isCampHero)
                LevelManagerBattle.ChangeMana(-skillTemp.consume);     //主角消耗法力
            else if (myActor.isInteractive)
                LevelManagerBattle.ShowManaBall(myActor.transform.position, -skillTemp.consume);       //可交互单位消耗法力
        }
        return isPlaying;
    }

    /// <summary>
    /// Starts the full cooldown without casting or charging mana.
    /// </summary>
    public void StartSkillCD()
    {
        CDTime = skillCooldown;
    }



    /// <summary>
    /// Needs CDTime to be exactly 0 and the battle's current mana to cover consumeMana.
    /// </summary>
    public bool CanCast()
    {
        return (CDTime == 0 && consumeMana <= LevelManagerBattle.CurrentMana());
    }

    public int GetPreCastTime()
    {
        return skillEffectAI1.GetPreCastTime();
    }

    /// <summary>
    /// Labels are appended only for non-zero totals, and then each slot adds its own text in slot
    /// order. For example, damage 120 with cure 0 gives the pve_damage text, then 120, then the
    /// slot texts.
    /// </summary>
    public string SkillTip()
    {
        string tipStr = string.Empty;
        int totalDamage = 0;
        int totalCure = 0;
        if (skillEffectAI1 != null)
        {
            totalDamage += skillEffectAI1.GetTotalDamage();
            totalCure += skillEffectAI1.GetTotalCure();
        }
        if (skillEffectAI2 != null)
        {
            totalDamage += skillEffectAI2.GetTotalDamage();
            totalCure += skillEffectAI2.GetTotalCure();
        }
        if (skillEffectAI3 != null)
        {
            totalDamage += skillEffectAI3.GetTotalDamage();
            totalCure += skillEffectAI3.GetTotalCure();
        }
        if (totalDamage != 0)
        {
            tipStr += StormLocalization.Get("pve_damage") + totalDamage;
        }
        if (totalCure != 0)
        {
            tipStr += StormLocalization.Get("pve_cure") + totalCure;
        }
        if (skillEffectAI1 != null)
        {
            skillEffectAI1.SkillEffectTip(ref tipStr);
        }
        if (skillEffectAI2 != null)
        {
            skillEffectAI2.SkillEffectTip(ref tipStr);
        }
        if (skillEffectAI3 != null)
        {
            skillEffectAI3.SkillEffectTip(ref tipStr);
        }
        return tipStr;
    }

    public int SkillDamage()
    {
        int totalDamage = 0;
        if ( skillEffectAI1 != null )
        {
            totalDamage += skillEffectAI1.GetTotalDamage();
        }
        if ( skillEffectAI2 != null )
        {
            totalDamage += skillEffectAI2.GetTotalDamage();
        }
        if ( skillEffectAI3 != null )
        {
            totalDamage += skillEffectAI3.GetTotalDamage();
        }
        return totalDamage;
    }

    /// <summary>
    /// Sums each slot's skillTotalDamage rather than GetTotalDamage and shows it at slot 1's
    /// posTarget, or at the origin when slot 1 is null. Nothing is shown when the total is not
    /// positive or when the battle panel is absent.
    /// </summary>
    public void ShowTotalDamage()
    {
        int totalDamage = 0;
        Vector3 position = Vector3.zero;
        if ( skillEffectAI1 != null )
        {
            totalDamage += skillEffectAI1.skillTotalDamage;
            position = skillEffectAI1.posTarget;
        }
        if ( skillEffectAI2 != null )
        {
            totalDamage += skillEffectAI2.skillTotalDamage;
        }
        if ( skillEffectAI3 != null )
        {
            totalDamage += skillEffectAI3.skillTotalDamage;
        }
        
        if ( totalDamage > 0 && UIBattleDynamicPanel.instance != null )
        {
            UIBattleDynamicPanel.instance.ShowBattleTips(totalDamage, position);
        }
    }

    /// <summary>
    /// The cooldown drains by Time.deltaTime × cdSpeed only while LevelManagerBattle.CanCastSkill()
    /// is true, and it freezes otherwise.
    /// </summary>
    public bool UpdateSkill( float cdSpeed )
    {
        //技能预CD计时
        if (CDTime > 0 && skillTemp != null )
        {
            if ( LevelManagerBattle.CanCastSkill() == true )
            {
                CDTime -= Time.deltaTime * cdSpeed;
                // Falls from 1 toward 0: with a cooldown of 8 and 2 seconds drained at speed 1,
                // CDTime is 6 and the percent is 0.75.
                activeSkillCDPercent = CDTime / skillCooldown;
                if (CDTime <= 0)
                {
                    CDTime = 0;
                    activeSkillCDPercent = 1;
                }   
            }
        }

        if (isPlaying)
        {
            // isPlaying stays true while any still-playing slot's UpdateSkillEffect returns true;
            // finished slots are not updated again.
            isPlaying = false;
            if (skillEffectAI1 != null && skillEffectAI1.isPlaying)
            {
                if (skillEffectAI1.UpdateSkillEffect())
                    isPlaying = true;
            }
            if (skillEffectAI2 != null && skillEffectAI2.isPlaying)
            {
                if (skillEffectAI2.UpdateSkillEffect())
                    isPlaying = true;
            }
            if (skillEffectAI3 != null && skillEffectAI3.isPlaying)
            {
                if (skillEffectAI3.UpdateSkillEffect())
                    isPlaying = true;
            }

            //技能播放完，显示技能总伤害
            if (!isPlaying && skillType == SkillType.Active)
            {
                // Runs once, on the frame the last effect finishes, because this whole block is
                // skipped on later frames.
                ShowTotalDamage();
            }
        }
        return isPlaying;
    }

    /// <summary>
    /// Stops every playing slot without showing the total damage; the cooldown and mana already
    /// applied stay as they are.
    /// </summary>
    public void Interrupt()
    {
        if (!isPlaying)
            return;
        if ((skillEffectAI1 != null && skillEffectAI1.isPlaying))
            skillEffectAI1.SkillEffectOver();
        if ((skillEffectAI2 != null && skillEffectAI2.isPlaying))
            skillEffectAI2.SkillEffectOver();
        if ((skillEffectAI3 != null && skillEffectAI3.isPlaying))
            skillEffectAI3.SkillEffectOver();
        isPlaying = false;
    }
}
