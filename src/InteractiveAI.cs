/*
 * A scene interactive object that runs through a state cycle. Init loads its template by id, fills
 * the actor info with fixed values, attaches a SkillAIInteractive, then InitAtt shows the CD or
 * ready effect and parks the object in Born with updates off. StartBattle moves it to TriggerReady
 * or TriggerCD. In TriggerReady it fires on a click for the click type, or on a hero or monster
 * check for the condition type. TriggerCast counts the use, plays the skill, and after
 * effectLastTime goes back to cooldown or clears itself once its uses run out.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao;

public class InteractiveAI : ActorAIBase
{
	/// <summary>
    /// 点击触发类型
    /// </summary>
    public const int TriggerClick = 1;

    /// <summary>
    /// QTE触发类型
    /// </summary>
    public const int TriggerQTE = 2;

    /// <summary>
    /// 条件触发类型
    /// </summary>
    public const int TriggerCondition = 3;

    /// <summary>
    /// Loaded from static data in InitData, and Init only runs InitAtt when it is set.
    /// </summary>
    public SceneInteractiveTemplateVO sceneInteractiveTemp;
	
	/// <summary>
	/// Number of entries into TriggerCast since the last InitAtt or Clear, compared against
	/// triggerTimes.
	/// </summary>
	private int castedTimes;

    /// <summary>
    /// Created on the first PlayCDEffect and replayed afterwards, so one handle is reused per
    /// object.
    /// </summary>
    private EffectData cdEffect;

    private EffectData chuFaEffect;

    /// <summary>
    /// Found under this object in InitData; its position is where the interactive skill is
    /// released.
    /// </summary>
    private InteractiveSkillPoint releaseSkillPoint;

    public void Init(int id)
    {
        isInteractive = true;
        InitData(id);
        if (sceneInteractiveTemp != null)
        {
            InitAtt();
        }
    }

    protected override void InitData(int actorId)
    {
        base.InitData(actorId);

        sceneInteractiveTemp = StaticDataCenter.GetSceneInteractiveTemplate(actorId);
        // GetComponentInChildren also searches this GameObject itself, not only its children.
        releaseSkillPoint = gameObject.GetComponentInChildren<InteractiveSkillPoint>();
        myTransform.localPosition = Vector3.zero;

        actorInfoBackUp.name = actorInfo.name = sceneInteractiveTemp.name;
        actorInfoBackUp.myId = actorInfo.myId = sceneInteractiveTemp.sceneID;
        // Hp is pinned to 1, and each field is written to both actorInfo and its backup copy.
        actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = 1;
        actorInfoBackUp.camp = actorInfo.camp = CampType.SceneInteractive;
        actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = 0;
        // The template's castRange becomes the alert radius used by IsInTargetAlertRange.
        actorInfoBackUp.warning = actorInfo.warning = sceneInteractiveTemp.castRange;

        // Reuses an existing component so that repeated initialisation does not stack duplicates.
        skillAI = gameObject.GetComponent<SkillAIInteractive>();
        if (skillAI == null)
        {
            skillAI = gameObject.AddComponent<SkillAIInteractive>();
        }
        skillAI.InitSkillData(this);
    }

    protected override void InitAtt()
    {
        // Only the value 0 shows the CD effect; any other value shows the ready effect.
        if (sceneInteractiveTemp.BeginIsAbled == 0)     //初始状态为不可触发,播放CD特效
        {
            PlayCDEffect();
        }
        else
        {
            PlayReadyEffect();
        }
        castedTimes = 0;
        // With canUpdate false, Update skips timers, states and skills entirely.
        canUpdate = false;
        ChangeState(ActorStatus.Born);

        base.InitAtt();
    }
    
    /// <summary>
    /// 播放CD特效
    /// </summary>
    public void PlayCDEffect()
    {
        // Stops the ready effect first so only one of the pair is visible; PlayReadyEffect mirrors
        // this the other way round.
        if (chuFaEffect != null)
        {
            chuFaEffect.Stop();
        }

        if (cdEffect == null)
        {
            cdEffect = EffectController.PlayEffect(sceneInteractiveTemp.effect1, this, EffectPlayType.RELEASE);
        }
        else
        {
            cdEffect.PlayEffect();
        }
        
    }

    /// <summary>
    /// 播放触发特效
    /// </summary>
    public void PlayReadyEffect()
    {
        if (cdEffect != null)
        {
            cdEffect.Stop();
        }

        if (chuFaEffect == null)
        {
            chuFaEffect = EffectController.PlayEffect(sceneInteractiveTemp.effect2, this, EffectPlayType.RELEASE);
        }
        else
        {
            chuFaEffect.PlayEffect();
        }
        
    }

    public override void StartBattle()
    {
        // Only the value 1 starts ready; every other value starts in cooldown.
        if (sceneInteractiveTemp.BeginIsAbled == 1)     //可触发
        {
            ChangeState(ActorStatus.TriggerReady);
        }
        else                                            //不可触发，CD中
        {
            ChangeState(ActorStatus.TriggerCD);
        }
    }

    /// <summary>
    /// 清除一个战役波的所有数据
    /// </summary>
    public override void Clear()
    {
        // Also reached from UpdateTriggerCast when no uses remain, which returns the object to an
        // idle Born state.
        if (cdEffect != null)
        {
            cdEffect.Stop();
        }

        if (chuFaEffect != null)
        {
            chuFaEffect.Stop();
        }

        castedTimes = 0;
        canUpdate = false;
        ChangeState(ActorStatus.Born);
    }

    protected override void Update()
    {
        if (canUpdate)
        {
            // The timer freezes during a cast-skill screen effect while states and skills still
            // update, so cooldown and cast durations are stretched by that time.
            if (!LevelManagerBattle.inCastSkillScreenEffect)
                UpdateTimer();
            UpdateState();
            UpdateSkill();
        }
    }

    protected override void EnterTriggerCD()
    {
        //播放CD特效
        PlayCDEffect();
		// UpdateTriggerCD leaves this state once stateTimer reaches this value (>=).
		stateDuration = StaticDataCenter.GetTime(sceneInteractiveTemp.cooldown);
    }

    protected override void UpdateTriggerCD()
    {
        if (stateTimer >= stateDuration)                                               //CD时间计算逻辑，如果结束，则 ChangeState(ActorStatus.TriggerReady);
        {
            ChangeState(ActorStatus.TriggerReady);
        }
    }

    protected override void EnterTriggerReady()
    {
        //播放准备触发特效
        PlayReadyEffect();
    }

    protected override void UpdateTriggerReady()                    
    {
        // Only the condition type polls here; the click type waits for OnMouseClickEvent instead.
        if (sceneInteractiveTemp.triggerType == TriggerCondition)                           //条件触发，判断触发条件
        {
            UpdateConditionTrigger();
        }
    }

    protected override void EnterTriggerCast()
    {
        // Counted on entry, before the skill plays, so the check in UpdateTriggerCast already
        // includes this cast.
        castedTimes++;
        //播放交互技能
        skillAI.PlayActiveSkill(releaseSkillPoint.transform.position);
        //隐藏触发特效
        if (chuFaEffect != null)
        {
            chuFaEffect.Stop();
        }
        //消除CD特效
        if (cdEffect != null)
        {
            cdEffect.Stop();
        }
		
		// The cast state lasts for the template's effectLastTime.
		stateDuration = StaticDataCenter.GetTime(sceneInteractiveTemp.effectLastTime);

    }

    protected override void UpdateTriggerCast()
    {
		if (stateTimer > stateDuration)                                                              //根据技能的持续时间判断是否结束
        {
            // triggerTimes 0 means unlimited. With triggerTimes 2: after the first cast 2 > 1
            // leads to cooldown, and after the second cast 2 > 2 fails, so the object clears.
            if (sceneInteractiveTemp.triggerTimes == 0 || sceneInteractiveTemp.triggerTimes > castedTimes)          //无限触发或还有剩余次数
            {
                ChangeState(ActorStatus.TriggerCD);
            }
            else
            {
                Clear();                                                              //可触发次数使用完，清除交互物
            }
        }
    }

    private void UpdateConditionTrigger()
    {
        bool isCanTrigger = false;

        // The raw template int is cast to the enum; a value with no case falls to default and
        // never triggers.
        switch ((SceneInteractiveTriggerConditions)sceneInteractiveTemp.triggerCondition)
        {
        //0:有怪过来，1:有人过来，2:是有人或有怪物过来，3:是既有人也有怪物过来，4:是在有怪物施法的时候触发，5:是在有人施法的时候触发，6：是有人或有怪施法的时候触发，7：是既有人也有怪施法的时候触发
            case SceneInteractiveTriggerConditions.OnHaveAI:                 //有怪过来
                if (IsHaveMonsterAround())
                {
                    isCanTrigger = true;
                }
                break;
            case SceneInteractiveTriggerConditions.OnHavePlayer:             //有人过来
                if (IsHaveHeroAround())
                {
                    isCanTrigger = true;
                }
                break;
            case SceneInteractiveTriggerConditions.OnHaveAIOrPlayer:         //有人或有怪过来
                if (IsHaveHeroAround() || IsHaveMonsterAround())
                {
                    isCanTrigger = true;
                }
                break;
            case SceneInteractiveTriggerConditions.OnHaveAIAndPlayer:        //既有人也有怪过来
                if (IsHaveHeroAround() && IsHaveMonsterAround())
                {
                    isCanTrigger = true;
                }
                break;
            case SceneInteractiveTriggerConditions.OnHaveAICastMagic:       //有怪施法
                if (IsHaveMonsterCastSkill())
                {
                    isCanTrigger = true;
                }
                break;
            case SceneInteractiveTriggerConditions.OnHavePlayerCastMagic:   //有人施法
                if (IsHaveHeroCastSkill())
                {
                    isCanTrigger = true;
                }
                break;
            case SceneInteractiveTriggerConditions.OnHaveAIOrPlayerCastMagic://有人或有怪施法
                if (IsHaveMonsterCastSkill() || IsHaveHeroCastSkill())
                {
                    isCanTrigger = true;
                }
                break;
            case SceneInteractiveTriggerConditions.OnHaveAIAndPlayerCastMagic://既有人也有怪施法
                if (IsHaveMonsterCastSkill() && IsHaveHeroCastSkill())
                {
                    isCanTrigger = true;
                }
                break;
            default:
                break;
        }

        if (isCanTrigger)
        {
            ChangeState(ActorStatus.TriggerCast);
        }
    }

    private bool IsInTargetAlertRange(ActorAIBase actor)
    {
        // Offset between the centres, compared squared to avoid a square root.
        Vector3 otherPos = myTransform.position - actor.myTransform.position;
        // For example, warning 5 and colliderRadius 1.8 (truncated to 1) give radiusAdd 6, so the
        // check is true while the squared distance is below 36, meaning strictly closer than 6
        // units.
        int radiusAdd = actorInfo.warning + (int)actor.actorInfo.colliderRadius;
        if (radiusAdd * radiusAdd > otherPos.sqrMagnitude)
        {
            return true;
        }
        return false;
    }

    private bool IsHaveMonsterAround()
    {
        // Returns on the first monster in range; an empty list gives false.
        List<ActorAIBase> monList = LevelManagerBattle.GetMonsterList();
        foreach (ActorAIBase monster in monList)
        {
            if (IsInTargetAlertRange(monster))
            {
                return true;
            }
        }
        return false;
    }

    private bool IsHaveHeroAround()
    {
        List<ActorAIBase> heroList = LevelManagerBattle.GetHeroList();
        foreach (ActorAIBase hero in heroList)
        {
            if (IsInTargetAlertRange(hero))
            {
                return true;
            }
        }
        return false;
    }

    private bool IsTargetCastSkill(ActorAIBase actor)
    {
        // True when the actor itself reports being in a skill-casting state; range is not
        // considered.
        return actor.IsInCastSkillState();
    }

    private bool IsHaveMonsterCastSkill()
    {
        List<ActorAIBase> monList = LevelManagerBattle.GetMonsterList();
        foreach (ActorAIBase monster in monList)
        {
            if (IsTargetCastSkill(monster))
            {
                return true;
            }
        }
        return false;
    }

    private bool IsHaveHeroCastSkill()
    {
        // Any hero casting anywhere counts, with no distance check, unlike IsHaveHeroAround.
        List<ActorAIBase> heroList = LevelManagerBattle.GetHeroList();
        foreach (ActorAIBase hero in heroList)
        {
            if (IsTargetCastSkill(hero))
            {
                return true;
            }
        }
        return false;
    }

    private void OnMouseClickEvent()
    {
        // Casts only for the click type while ready; clicks during cooldown or cast, or on other
        // types, show a localized tip in white.
        if (sceneInteractiveTemp.triggerType == TriggerClick && curState == ActorStatus.TriggerReady)
        {
           ChangeState(ActorStatus.TriggerCast);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("LevelObjClickTips"), true, "ffffff");
        }
    }

    public override WarReportSkill GetSkillReport(int skillId)  
    {
		// Reports come from the wave record's interactive-skill lookup.
		return WaveRecord.GetInteractSkill(skillId);
    }
}
