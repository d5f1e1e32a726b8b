/*
 * Runs an enemy actor in battle. It loads a monster template, copies the stats into both the live
 * and the backup actor info, and then runs a state machine. That state machine walks the actor
 * along a path, breaks off to chase and attack enemies, and rejoins the path afterwards. InitPath
 * places the actor on its path and seeds the progress counters, which MoveOnPath and BackToMyPath
 * only ever raise. Crossing whole percentages of the path fires passive skill triggers, and
 * running past the path's end calls WinLose(true).
 */
using UnityEngine;
using FengBao;



public class NpcAI : ActorAIBase
{
    /// <summary>
    /// Null when no template matches the id; BuildActorInfo and model loading are then skipped.
    /// </summary>
    public MonsterTemplateVO enemyTemp;
    public Pathfinding pathFinding;		//路径
    /// <summary>
    /// Only raised, never lowered, so moving back along the path does not reduce progress.
    /// </summary>
    public float curPathDistance;		//当前路径距离 从出生点开始计;
    private Vector3 nextPathPosition;
    /// <summary>
    /// Last whole percentage of the path already handled by CheckMovePathPercent.
    /// </summary>
    private int percentDistanceOnPath;  //每走1%触发技能的距离
    public WarReportHero reportHero;

    public float guardAngle = -180;

    public void Init(int monsterId)
    {
        // Data is built first so that the template's model id is known before the asset loads.
        InitData(monsterId);
        if (enemyTemp != null)
        {
            LoadActorAsset(enemyTemp.model);
        }
    }

    protected override void InitData(int actorId)
    {
        base.InitData(actorId);
        enemyTemp = StaticDataCenter.GetMonsterTemplate(actorId);
        if (enemyTemp != null)
        {
            isBoss = enemyTemp.boss > 0;
        }
        reportHero = WaveRecord.GetHero(0, actorId);
        report = reportHero.reportActor;
        BuildActorInfo();
        buffManager.InitBuffMgr(this);
        // Reuses an existing SkillAIBoss so that a second initialisation does not stack
        // components.
        skillAI = this.gameObject.GetComponent<SkillAIBoss>();
        if (skillAI == null)
            skillAI = this.gameObject.AddComponent<SkillAIBoss>();
        skillAI.InitSkillData(this);
    }

    protected void BuildActorInfo()
    {
        if (enemyTemp == null) return;
        if (!string.IsNullOrEmpty(enemyTemp.nameID))
        {
            // Each assignment gives actorInfo and actorInfoBackUp the same starting value.
            actorInfoBackUp.name = actorInfo.name = StormLocalization.Get(enemyTemp.nameID);
        }
        actorInfoBackUp.myId = actorInfo.myId = enemyTemp.monsterID;
        SetType(enemyTemp.monsterType, enemyTemp.target);
        actorInfoBackUp.camp = actorInfo.camp = CampType.Enemy;
        actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = enemyTemp.moveSpeed;
        actorInfoBackUp.warning = actorInfo.warning = enemyTemp.warning;
        actorInfoBackUp.range = actorInfo.range = enemyTemp.range;
        actorInfoBackUp.colliderRadius = actorInfo.colliderRadius = enemyTemp.colliderRadius;
        actorInfoBackUp.taunt = actorInfo.taunt = enemyTemp.taunt;
        actorInfoBackUp.tauntPriority = actorInfo.tauntPriority = enemyTemp.tauntPriority;
        actorInfoBackUp.attackCd = actorInfo.attackCd = StaticDataCenter.GetTime(enemyTemp.attackSpeed);
        keyTime1 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame1);
        keyTime2 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame2);
        keyTime3 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame3);
        attackEffect1 = enemyTemp.attackEffects1;
        attackEffect2 = enemyTemp.attackEffects2;
        attackEffect3 = enemyTemp.attackEffects3;
        soundAttack = enemyTemp.gongji;

        // Scale is stored in ten-thousandths, and 0 means 1.0; for example, scale 15000 gives 1.5,
        // and with high 2 the actorHeight is 3.
        modelScale = ((enemyTemp.scale == 0) ? (10000f / 10000f) : ((float)enemyTemp.scale / ((float)10000)));
        actorHeight = modelScale * enemyTemp.high;
        actorSize = enemyTemp.colliderRadius;

        isDizziness = isSilence = isInvisible = 0;

        // HP is scaled in a long before dividing by 100; for example, hp 2000 with enemyHpRatio
        // 150 gives 3000.
        long temp = enemyTemp.hp;
        temp = temp * LevelManagerBattle.enemyHpRatio / 100;
        actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = temp;
        temp = enemyTemp.attack;
        temp = temp * LevelManagerBattle.enemyAttackRatio / 100;
        // Attack is scaled the same way, then narrowed to int.
        actorInfoBackUp.attack = actorInfo.attack = (int)temp;
        actorInfoBackUp.armor = actorInfo.armor = enemyTemp.armor;
        actorInfoBackUp.magicResistance = actorInfo.magicResistance = enemyTemp.magicResistance;
        actorInfoBackUp.hit = actorInfo.hit = enemyTemp.hit;
        actorInfoBackUp.dodge = actorInfo.dodge = enemyTemp.dodge;
        actorInfoBackUp.crit = actorInfo.crit = enemyTemp.crit;
        actorInfoBackUp.critDamage = actorInfo.critDamage = enemyTemp.critDamage;
        actorInfoBackUp.tenacity = actorInfo.tenacity = enemyTemp.tenacity;
        actorInfoBackUp.block = actorInfo.block = enemyTemp.block;
        actorInfoBackUp.blockValue = actorInfo.blockValue = enemyTemp.blockValue;
        actorInfoBackUp.storm = actorInfo.storm = enemyTemp.storm;
    }

    protected override void InitAtt()
    {
        // Spawn point that AssaultBack walks back to when the actor has no path.
        guardPosition = myTransform.position;
        myTransform.rotation = Quaternion.AngleAxis(180, Vector3.up);
        CreateShadow();
        UpdateHpSlider();
        base.InitAtt();
        StartBorn();
        // During formation only the effect plays; when spawned mid-fight, the actor also starts
        // battle at once.
        if (LevelManagerBattle.IsFormation())
        {
            EffectController.PlayEffect(34, this, EffectPlayType.RELEASE);
        }
        else if (LevelManagerBattle.IsFighting())
        {
            StartBattle();
            EffectController.PlayEffect(34, this, EffectPlayType.RELEASE);
        }
    }
    protected virtual  void InitAttMore()
    {
        guardPosition = myTransform.position;
    }
    protected override void InitEffect()
    {
        base.InitEffect();
        skillAI.PreloadPassiveEffect();
        EffectController.PreloadEffect(this, enemyTemp.attackEffects1);
        EffectController.PreloadEffect(this, enemyTemp.attackEffects2);
        EffectController.PreloadEffect(this, enemyTemp.attackEffects3);
    }

    public override void StartBorn()
    {
        FaceToAngle(guardAngle);
        ChangeState(ActorStatus.Idle);
    }

    public override void StartBattle()
    {
        // Passive skills with the Always condition fire at battle start; only an Idle actor begins
        // moving.
        skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.Always);
        if (curState == ActorStatus.Idle)
        {
            TryMove();
        }
    }
    #region 路径
    /// <summary>
    /// Without a path this returns false, and callers fall back to Idle.
    /// </summary>
    public bool TryMove()
    {
        if (pathFinding != null)
        {
            ChangeState(ActorStatus.Move);
            return true;
        }
        return false;
    }
    public void InitPath(int pathId)
    {
        // A negative id clears the path, so TryMove will fail and the actor stays in place.
        if (pathId < 0)
        {
            pathFinding = null;
            return;
        }
        if (pathFinding == null)
            pathFinding = new Pathfinding();
        pathFinding.SetPath(pathId, 0, Vector3.zero);
        InitMyPositionFromPathFinding();
    }

    public void InitMyPositionFromPathFinding()
    {
        myTransform.position = pathFinding.myPosition;
        curPathDistance = pathFinding.myDistance;
        myTransform.LookAt(pathFinding.nextPosition);
        // Seeds the percentage already covered, so percent triggers before the start point never
        // fire; for example, distance 25 on a path of 200 gives 12.
        percentDistanceOnPath = (int)(curPathDistance * 100.0f / pathFinding.pathLength);
    }


    /// <summary>
    /// Returns false once the actor has run past the path end.
    /// </summary>
    bool MoveOnPath(float speed)
    {
        pathFinding.MoveOnPath(speed);
        myTransform.position = pathFinding.myPosition;
        // Keeps the furthest distance reached rather than the path's current value.
        if (curPathDistance < pathFinding.myDistance)
        {
            curPathDistance = pathFinding.myDistance;
        }
        LookTo(pathFinding.nextPosition);
        CheckMovePathPercent();
        // The comparison is strict, so landing exactly on the path length does not yet finish.
        if (curPathDistance > pathFinding.pathLength)
        {
            MoveOver();
            return false;
        }
        return true;
    }

    public void BackToMyPath()
    {
        // Rejoins the path from the current position; progress may jump forward but never back.
        pathFinding.BackToPath(myTransform.position, curPathDistance);
        if (curPathDistance < pathFinding.myDistance)
        {
            curPathDistance = pathFinding.myDistance;
        }
        CheckMovePathPercent();
    }

    public override int GetDistanceOnPath(ActorAIBase target)
    {
        // The target is ignored; the result is the remaining path length truncated to int.
        return (int)(pathFinding.pathLength - curPathDistance);
    }

    public float RemainPathDistance()
    {
        if (pathFinding != null)
            return pathFinding.pathLength - curPathDistance;
        // A pathless actor reports the largest possible remaining distance.
        return float.MaxValue;
    }

    private void CheckMovePathPercent()
    {
        // For example, with percentDistanceOnPath at 12 and percent at 15, the loop tries 13, 14
        // and 15. It stops at the first trigger that plays, yet the counter still jumps to 15, so
        // skipped percentages are not retried.
        int percent = (int)(curPathDistance * 100.0f / pathFinding.pathLength);
        if (percentDistanceOnPath < percent)
        {
            while (percentDistanceOnPath < percent)
            {
                ++percentDistanceOnPath;
                if (skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnPathPercent, percentDistanceOnPath))
                {
                    break;
                }
            }
            percentDistanceOnPath = percent;
        }
    }

    private void MoveOver()
    {
        LevelManagerBattle.instance.WinLose(true);
    }
    #endregion


    #region 状态及状态方法
    protected override void EnterBorn()
    {
        // Stores the birth animation's length, which UpdateBorn waits out.
        stateDuration = actorAnim.PlayAni(AniType.ChuSheng01, 1.0f);
    }
    protected override void UpdateBorn()
    {
        if (stateTimer >= stateDuration)
        {
            // The weapon is shown only once the birth animation has finished.
            if (transWeapon != null) transWeapon.gameObject.SetActive(true);

            if (!TryMove())
                ChangeState(ActorStatus.Idle);
        }
    }

    protected override void EnterIdle()
    {
        if (LevelManagerBattle.IsFighting() == false)
        {
            FaceToCamera();
        }
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01);
    }

    protected override void UpdateIdle()
    {
        // Invisible actors do not search for enemies.
        if (isInvisible > 0)
            return;

        LookingForEnemy();
    }

    protected override void EnterMove()
    {
        actorAnim.PlayAni(AniType.PaoBu01);
    }

    protected override void UpdateMove()
    {
        // When a search succeeds, path movement is skipped for this frame.
        if (LookingForEnemy())
        {
            return;
        }
        MoveOnPath(actorInfo.moveSpeed);
    }

    protected override void EnterAssault()
    {
        actorAnim.PlayAni(AniType.PaoBu01);
    }

    protected override void UpdateAssault()
    {
        if (CheckTargetAvailable())
        {
            // Only melee actors close the distance; a ranged actor out of range falls through to
            // the facing check and then attacks.
            if (!IsTargetInAttackRange() && isMelee)
            {
                MoveTo(attackTarget.myTransform.position);
                LookTo(attackTarget.myTransform.position);
            }
            else if (!IsTargetInAttackDirection())
            {
                LookTo(attackTarget.myTransform.position);
            }
            else
            {
                ChangeState(ActorStatus.Attack);
            }
        }
        else
        {
            // A lost or invalid target sends the actor back to its path or guard spot.
            ChangeState(ActorStatus.AssaultBack);
        }
    }

    protected override void EnterAssaultBack()
    {
        // With a path, the actor re-enters Move and snaps its progress to the path instead of
        // walking to guardPosition.
        if (TryMove())
        {
            BackToMyPath();
            return;
        }
        actorAnim.PlayAni(AniType.PaoBu01);
    }

    protected override void UpdateAssaultBack()
    {
        // MoveTo reports arrival; until then the actor keeps turning toward the guard spot.
        if (MoveTo(guardPosition))
        {
            if (!LookingForEnemy())
            {
                if (!TryMove())
                    ChangeState(ActorStatus.Idle);
            }
        }
        else
        {
            LookTo(guardPosition);
        }
    }

    /// <summary>
    /// Called after an attack. The actor attacks again only if the target is both in range and in
    /// facing, otherwise it re-approaches. If the target is gone, it searches first and retreats
    /// only when nothing is found.
    /// </summary>
    protected override void NextAttack()
    {
        if (CheckTargetAvailable())
        {
            if (IsTargetInAttackRange() && IsTargetInAttackDirection())
                ChangeState(ActorStatus.Attack);
            else
                ChangeState(ActorStatus.Assault);
        }
        else
        {
            if (!LookingForEnemy())
                ChangeState(ActorStatus.AssaultBack);
        }
    }

    protected override void EnterCastSkill()
    {
        // The duration comes from the chosen skill animation and bounds the cast state.
        stateDuration = actorAnim.PlayAni(skillAnimType);
    }

    protected override void UpdateCastSkill()
    {
        if (attackTarget != null)
        {
            LookTo(attackTarget.myTransform.position);
        }
        if (stateTimer > stateDuration)
            ChangeState(ActorStatus.AttackIdle);
    }

    protected override void QuitCastSkill()
    {
        // Resets the animation so a later cast must set it again through CastSkill.
        skillAnimType = AniType.None;
    }

    protected override void EnterDie()
    {
        base.EnterDie();
        stateDuration = actorAnim.PlayAni(AniType.SiWang01);
        EffectController.PlayEffect(enemyTemp.dieEffect, this, EffectPlayType.RELEASE);
        AudioMgr.PlaySound(enemyTemp.siwang);
        // Clear runs after the death animation, effect and sound have started.
        Clear();
    }

    protected override void UpdateDie()
    {
        if (stateTimer > stateDuration)
        {
            // NPCDead is reported only after the death animation has run its length.
            ChangeState(ActorStatus.Disappear);
            LevelManagerBattle.NPCDead(this);
        }
    }

    public void ReachEndPoint(EndPointAI epAI)
    {
        // The actor switches to ReachEnd, which plays the battle idle animation, before the battle
        // result is triggered.
        ChangeState(ActorStatus.ReachEnd);
        MoveOver();
    }

    protected override void EnterReachEnd()
    {
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01);
    }

    public override void CastSkill(AniType type, SkillManager skill)
    {
        // Dead actors ignore skill requests, so a late skill cannot pull them out of Die.
        if (!IsAlive()) return;
        skillAnimType = type;
        ChangeState(ActorStatus.CastSkill);
    }
    #endregion
}
