/*
 * Runs a hero unit that belongs to a tower, on top of the ActorAIBase state machine. Init loads
 * templates and server stats, then InitAtt places the hero and starts it to match the battle
 * phase. Melee heroes follow a waypoint list inside a radius of `mobile` around towerPos and
 * return to guardPosition when idle. Ranged heroes stay in place and only turn to face targets.
 * Death runs Die, Grave and Reborn, counting down a reborn timer. While in Grave, a marker moves
 * toward the tower.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FengBao;

public class HeroAI : ActorAIBase
{
    /// <summary>
    /// Extra distance allowed past `mobile` when a player places the hero (force false). Inside
    /// this band the point is clamped to the circle and still accepted.
    /// </summary>
    private const int MOVE_RANGE_TOLERANCE = 100;
    private const float GUARD_RANGE = 10f;

    /// <summary>
    /// Owner of the hero. 0 selects guide data outside club battles, and InitAttMore then levels
    /// the hero up at once.
    /// </summary>
    public long playerKey;
    public HeroTemplateVO heroTemp;
    public HeroSkillTemplateVO heroSkillTemp;
    public bool isLevelUp;
    /// <summary>
    /// Facing used by ranged heroes when battle starts and by melee heroes after a move in
    /// formation. It stays -180 unless InitAttMore derives it from the tower-to-guard direction.
    /// </summary>
    public float guardAngle = -180f;
    /// <summary>
    /// Centre of the move circle used by CheckPointInMoveRange, IsTargetInMobileRange and the grave
    /// marker.
    /// </summary>
    public Vector3 towerPos;

    /// <summary>
    /// Melee waypoints, taken from the front by MoveByPathFinding as each one is reached.
    /// </summary>
    protected List<Vector3> pathFindingList = new List<Vector3>();
    /// <summary>
    /// True from a JiNeng01 cast until blackTime has passed or the CastSkill state ends. While
    /// true, SetAssemblePos will not start a move.
    /// </summary>
    protected bool isInSkillCastScreenEffect;
    protected float blackScreenTime;
    protected WeaponPoint weaponPoint;

    /// <summary>
    /// Copied from the server bean's traitLv.
    /// </summary>
    public int dataStars;
    public List<HeroSkill> heroSkillList;
    public TowerCtrl towerCtrl;
    protected EffectData graveEffect;
    protected GameObject graveTipGo;
    /// <summary>
    /// Offset above towerPos where the reborn countdown tip is shown.
    /// </summary>
    public static Vector3 POS_GRAVE_FIRE = new Vector3(0f, 150f, 0f);
    /// <summary>
    /// Seconds left before rebirth. Set in EnterDie and reduced each frame in Grave.
    /// </summary>
    protected float rebornTimer;
    /// <summary>
    /// Static, so every HeroAI shares one selection effect. It is created once and then moved to
    /// whichever melee hero calls ShowSelect.
    /// </summary>
    public static EffectData selectEffect;
    public WarReportHero reportHero;

    public override void Clear()
    {
        // HideGraveFire runs after the base clear, so a grave marker or tip left from a death is
        // released with the rest.
        base.Clear();
        HideGraveFire();
    }

    /// <summary>
    /// Used for the first spawn and again by EnterReborn. The model asset is requested only when
    /// both templates were found.
    /// </summary>
    public void Init(long roleKey, int heroId)
    {
        playerKey = roleKey;
        InitData(heroId);
        if (heroTemp != null && heroSkillTemp != null)
        {
            LoadActorAsset(heroTemp.model);
        }
    }

    /// <summary>
    /// Templates load before BuildActorInfo, which reads them. isLevelUp goes back to false, so a
    /// reborn hero must level up again. skillAI is reused when it already exists, otherwise taken
    /// from or added to the GameObject, and is then fed this hero's data.
    /// </summary>
    protected override void InitData(int actorId)
    {
        base.InitData(actorId);

        heroTemp = HeroTemplateVODataCenter.GetTemplateVO(actorId, true);
        heroSkillTemp = HeroSkillTemplateVODataCenter.GetTemplateVO(actorId, true);
        isLevelUp = false;
        reportHero = WaveRecord.GetHero(playerKey, heroTemp.heroID);
        report = reportHero.reportActor;

        BuildActorInfo();
        buffManager.InitBuffMgr(this);
        if (skillAI == null)
        {
            skillAI = gameObject.GetComponent<SkillAIHero>();
            if (skillAI == null)
            {
                skillAI = gameObject.AddComponent<SkillAIHero>();
            }
        }
        skillAI.InitSkillData(this);
    }

    /// <summary>
    /// Picks where server stats come from. Club PvE uses the club helper info for playerKey.
    /// Otherwise the source depends on playerKey: 0 uses guide data, the local role's key uses its
    /// own hero list, Warhighest matches by key, and anything else uses helper info by hero id.
    /// When no data is found the method logs and returns early. Only template-based values from
    /// BuildActorInfoBase are then set.
    /// </summary>
    protected void BuildActorInfo()
    {
        BuildActorInfoBase();

        HeroAttributeBean heroServerData = null;
        if (Main.IsInClubPveBattle())
        {
            if (playerKey == 0)
            {
                Debug.LogError("BuildActorInfoFromClub: roleKey=0 in club battle.");
                return;
            }

            ClubHeroHelpInfo clubHeroInfo = ClubBattleDataCenter.GetHeroInfo(playerKey);
            if (clubHeroInfo == null)
            {
                Debug.LogError("BuildActorInfoFromClub has no ClubHeroHelpInfo for roleKey=" + playerKey);
                return;
            }
            heroServerData = clubHeroInfo.heroDetailed;
        }
        else
        {
            if (playerKey == 0)
            {
                heroServerData = GuideHeroDatas.GetHeroServerData(heroTemp.heroID);
            }
            else if (playerKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                HeroData heroData = HeroDataCenter.GetHeroDataByHeroId(heroTemp.heroID);
                if (heroData != null)
                {
                    heroServerData = heroData.heroServerData;
                }
            }
            else if (Main.battleType == BattleType.WARHIGHEST_BATTLE)
            {
                heroServerData = WarhighestDataCenter.GetHerolist(WarhighestDataCenter.curEnterLevelID).Find(hero => hero.key == playerKey);
            }
            else
            {
                HeroHelpInfo huzhuheroInfo = HeroDataCenter.GetHeroHelpInfoByHeroId(heroTemp.heroID);
                if (huzhuheroInfo != null)
                {
                    heroServerData = huzhuheroInfo.heroDetailed;
                }
            }

            if (heroServerData == null)
            {
                Debug.LogError("BuildActorInfo has no HeroServerData for playerKey= " + playerKey + " heroID=" + heroTemp.heroID);
                return;
            }
        }

        BuildActorInfo(heroServerData);
    }

    /// <summary>
    /// Each stat is written to both actorInfo and actorInfoBackUp, so the backup keeps the starting
    /// value of every field. Dizzy, silence and invisible timers reset to 0.
    /// </summary>
    protected void BuildActorInfoBase()
    {
        actorInfoBackUp.myId = actorInfo.myId = heroTemp.heroID;

        actorHeight = heroTemp.high;
        actorSize = heroTemp.colliderRadius;

        isDizziness = isSilence = isInvisible = 0f;
        
        // Key frame numbers become times through StaticDataCenter.GetFrameTime. They and the
        // attack effects come from the skill template.
        keyTime1 = StaticDataCenter.GetFrameTime(heroSkillTemp.keyFrame1);
        keyTime2 = StaticDataCenter.GetFrameTime(heroSkillTemp.keyFrame2);
        keyTime3 = StaticDataCenter.GetFrameTime(heroSkillTemp.keyFrame3);
        attackEffect1 = heroSkillTemp.attackEffects1;
        attackEffect2 = heroSkillTemp.attackEffects2;
        attackEffect3 = heroSkillTemp.attackEffects3;
        soundAttack = heroSkillTemp.gongji;

        // In club PvE a non-NPC hero shows its owner's role name, not the localized hero name.
        if (Main.IsInClubPveBattle() && !isNpc)
        {
            actorInfoBackUp.name = actorInfo.name = ClubBattleDataCenter.GetHeroRoleName(playerKey);
        }
        else
        {
            actorInfoBackUp.name = actorInfo.name = StormLocalization.Get(heroTemp.nameType);
        }
        
        SetType(heroTemp.heroType, 3);

        actorInfoBackUp.camp = actorInfo.camp = CampType.Hero;
        actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = heroTemp.moveSpeed;

        // Only checks template data. Melee heroes are expected to have warning greater than range,
        // and ranged heroes warning at most range. A mismatch is logged but still applied.
        if (isMelee)
        {
            if (heroTemp.warning <= heroTemp.range)
            {
                Debug.LogError("Melee Hero(" + actorInfo.name + ") Warning Range <= Attack Range, HeroID=" + heroTemp.heroID);
            }
        }
        else
        {
            if (heroTemp.warning > heroTemp.range)
            {
                Debug.LogError("Range Hero(" + actorInfo.name + ") Warning Range > Attack Range, HeroID=" + heroTemp.heroID);
            }
        }
        actorInfoBackUp.warning = actorInfo.warning = heroTemp.warning;
        actorInfoBackUp.range = actorInfo.range = heroTemp.range;
        actorInfoBackUp.mobile = actorInfo.mobile = heroTemp.mobile;
        actorInfoBackUp.colliderRadius = actorInfo.colliderRadius = heroTemp.colliderRadius;
        actorInfoBackUp.rebornTime = actorInfo.rebornTime = heroTemp.resurrection;
        actorInfoBackUp.taunt = actorInfo.taunt = heroTemp.taunt;
        actorInfoBackUp.tauntPriority = actorInfo.tauntPriority = heroTemp.tauntPriority;
    }
    
    /// <summary>
    /// Applies the server-side stats. hp fills both curHp and maxHp, and attackSpeed becomes
    /// attackCd through StaticDataCenter.GetTime. blockValue is the one stat here taken from the
    /// template.
    /// </summary>
    private void BuildActorInfo(HeroAttributeBean heroServerData)
    {
        dataStars = (int)heroServerData.traitLv;
        heroSkillList = heroServerData.heroSkillList;

        actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = (int)heroServerData.hp;
        actorInfoBackUp.attack = actorInfo.attack = heroServerData.attack;
        actorInfoBackUp.attackCd = actorInfo.attackCd = StaticDataCenter.GetTime((int)heroServerData.attackSpeed);
        actorInfoBackUp.armor = actorInfo.armor = heroServerData.armor;
        actorInfoBackUp.magicResistance = actorInfo.magicResistance = heroServerData.magicResistance;
        actorInfoBackUp.hit = actorInfo.hit = heroServerData.hit;
        actorInfoBackUp.dodge = actorInfo.dodge = heroServerData.dodge;
        actorInfoBackUp.crit = actorInfo.crit = heroServerData.crit;
        actorInfoBackUp.critDamage = actorInfo.critDamage = heroServerData.critDamage;
        actorInfoBackUp.tenacity = actorInfo.tenacity = heroServerData.tenacity;
        actorInfoBackUp.block = actorInfo.block = heroServerData.block;
        actorInfoBackUp.blockValue = actorInfo.blockValue = heroTemp.blockValue;
        actorInfoBackUp.storm = actorInfo.storm = heroServerData.storm;
        actorInfoBackUp.realDamage = actorInfo.realDamage = heroServerData.realDamage;
        actorInfoBackUp.realAvoid = actorInfo.realAvoid = heroServerData.realAvoid;
        // A template scale of 0 counts as 10000. Example: scale 15000 gives modelScale 1.5, and
        // actorHeight becomes 1.5 × high, replacing the unscaled height set earlier.
        float scale = (float)(heroTemp.scale == 0 ? 10000 : heroTemp.scale);
        modelScale = scale / 10000f;
        actorHeight = modelScale * heroTemp.high;
    }

    /// <summary>
    /// InitAttMore is skipped on rebirth, so tower lookup, skill order registration and the
    /// automatic level-up run only once. The rest follows the battle phase: a finished battle calls
    /// WinLose, formation only plays the birth, and fighting also calls StartBattle.
    /// </summary>
    protected override void InitAtt()
    {
        if (!isReborn)
        {
            InitAttMore();
        }
        // Turns the hero 180 degrees around the Y axis.
        myTransform.rotation = Quaternion.AngleAxis(180, Vector3.up);
        CreateShadow(0);
        UpdateHpSlider();
        base.InitAtt();
        if (LevelManagerBattle.IsEnd())
        {
            WinLose(LevelManagerBattle.isBattleWin);
        }
        else if (LevelManagerBattle.IsFormation())
        {
            StartBorn();
            EffectController.PlayEffect(34, this, EffectPlayType.RELEASE);
        }
        else if (LevelManagerBattle.IsFighting())
        {
            StartBorn();
            EffectController.PlayEffect(34, this, EffectPlayType.RELEASE);
            StartBattle();
        }
    }

    /// <summary>
    /// Reads the TowerCtrl on the parent transform. With a tower, the guard point comes from it and
    /// is clamped into the move circle. Without one, the hero's own position serves as both tower
    /// and guard point.
    /// </summary>
    protected void InitAttMore()
    {
        towerCtrl = myTransform.parent.GetComponent<TowerCtrl>();
        if (towerCtrl != null)
        {
            towerCtrl.ResourceLoaded();
            towerPos = towerCtrl.transform.position;
            SetGuardPosition(towerCtrl.LoadGuardPos());

            // The guard angle is only taken from the look rotation when the guard point differs
            // from the tower on both x and z.
            if (guardPosition.x != towerPos.x && guardPosition.z != towerPos.z)
            {
                Quaternion rotation = Quaternion.LookRotation(guardPosition - towerPos);
                guardAngle = rotation.eulerAngles.y;
            }
        }
        else
        {
            guardPosition = towerPos = myTransform.position;
            guardAngle = -180f;
        }

        // Skill order is computed and the skillAI is registered with the level manager only while
        // the GameObject is active in the hierarchy.
        if (gameObject.activeInHierarchy)
        {
            skillAI.CalculateSkillOrder(this);
            LevelManagerBattle.instance.AddHeroSkill(skillAI as SkillAIHero);
        }

        if (playerKey == 0)
        {
            LevelUp();
        }
    }

    protected override void InitEffect()
    {
        base.InitEffect();

        skillAI.PreloadActiveEffect();
        EffectController.PreloadEffect(this, heroSkillTemp.attackEffects1);
        EffectController.PreloadEffect(this, heroSkillTemp.attackEffects2);
        EffectController.PreloadEffect(this, heroSkillTemp.attackEffects3);
    }
    
    /// <summary>
    /// Melee heroes are sent to their guard position with force true. A failure is logged when
    /// there is a tower. The war report records the tower id, or -1 when there is none.
    /// </summary>
    public override void StartBorn()
    {
        bool setAssemblePos = true;
        if (isMelee)
        {
            setAssemblePos = SetAssemblePos(guardPosition, true);
        }
        if (!setAssemblePos && towerCtrl != null)
        {
            Debug.LogError("Wave:" + Main.waveID + " Tower:" + towerCtrl.towerID + " guardPosition is illegal: " + guardPosition);
        }

        if (reportHero != null)
        {
            if (towerCtrl != null)
            {
                reportHero.towerIndex = (short)towerCtrl.towerID;
            }
            else
            {
                reportHero.towerIndex = (short)(-1);
            }
        }
    }

    /// <summary>
    /// Ranged heroes turn to guardAngle and go idle. Every hero then fires its passive skills that
    /// use the Always trigger.
    /// </summary>
    public override void StartBattle()
    {
        if (!isMelee)
        {
            FaceToAngle(guardAngle);
            ChangeState(ActorStatus.Idle);
        }

        skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.Always, 0);
    }

    /// <summary>
    /// Skill ids of 0 or less are rejected. Otherwise the hero may use a skill only if its id
    /// appears in heroSkillList, found by a linear scan.
    /// </summary>
    public override bool CanUseSkill(int skillId)
    {
        if (skillId <= 0)
        {
            return false;
        }

        for (int i = 0; i < heroSkillList.Count; i++)
        {
            if (heroSkillList[i].skillId == skillId)
            {
                return true;
            }
        }

        Debug.LogWarning("Hero ID=" + heroTemp.heroID + " cannot use skill ID=" + skillId);
        return false;
    }

    public void OnMouseClickEvent()
    {
        if (towerCtrl != null)
        {
            InputManager.clickTower = towerCtrl;
            towerCtrl.OnMouseClickEvent();
        }
    }

    /// <summary>
    /// The effect is placed at the hero's position after it is played. EffectController.PlayEffect
    /// can return null, so the position is set only when it did not.
    /// </summary>
    protected void ShowGraveFire()
    {
        graveEffect = EffectController.PlayEffect(50002, this, EffectPlayType.RELEASE);
        if (graveEffect != null)
        {
            graveEffect.transform.position = myTransform.position;
        }

        EffectController.PlayEffect(36, this, EffectPlayType.RELEASE);
    }

    /// <summary>
    /// Releases the countdown tip and the grave effect and nulls both. Calling it again does
    /// nothing.
    /// </summary>
    public void HideGraveFire()
    {
        if (graveTipGo != null)
        {
            BattleTipsMgr.instance.HideRebornTime(graveTipGo);
            graveTipGo = null;
        }
        if (graveEffect != null)
        {
            graveEffect.Release();
            graveEffect = null;
        }
    }

    /// <summary>
    /// Only melee heroes show a selection marker. The first call creates the shared effect, and
    /// later calls reuse it and move it to this hero.
    /// </summary>
    public void ShowSelect()
    {
        if (!isMelee)
        {
            return;
        }

        if (selectEffect == null)
        {
            selectEffect = EffectController.PlayEffect(70067, this, EffectPlayType.RELEASE);
        }
        else
        {
            selectEffect.SetTransform(this);
            selectEffect.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Moves the shared marker under LevelInfo.GetEffectRoot() after hiding it.
    /// </summary>
    public void HideSelect()
    {
        if (!isMelee || selectEffect == null)
        {
            return;
        }

        selectEffect.gameObject.SetActive(false);
        selectEffect.transform.parent = LevelInfo.GetEffectRoot();
    }

    /// <summary>
    /// Needs at least two entries in heroSkillList. A null or one-entry list cannot level up.
    /// </summary>
    public bool CanLevelUp()
    {
        return !(heroSkillList == null || heroSkillList.Count <= 1);
    }

    /// <summary>
    /// Only checks. It does not spend LevelManagerBattle.heroRes. Returns false once the hero is
    /// levelled or when heroRes is below lvupRes.
    /// </summary>
    public bool HasResToLevelUp()
    {
        if (isLevelUp)
        {
            return false;
        }
        if (LevelManagerBattle.heroRes < heroTemp.lvupRes)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Runs once per life because of isLevelUp. It sets up passive skill data and preloads passive
    /// effects.
    /// </summary>
    public void LevelUp()
    {
        if (!isLevelUp)
        {
            isLevelUp = true;
            skillAI.InitPassiveSkillData();
            skillAI.PreloadPassiveEffect();
        }
    }

    /// <summary>
    /// Uses force true, so an out-of-range guard point is always pulled onto the move circle and
    /// never rejected.
    /// </summary>
    public void SetGuardPosition(Vector3 pos)
    {
        guardPosition = pos;
        CheckPointInMoveRange(ref guardPosition, true);
    }

    /// <summary>
    /// Ranged heroes always return false. For melee, y is set to 0 and the point is range-checked
    /// and clamped. A path is then computed from the current position into pathFindingList. Failure
    /// shows Battle_Error3 (out of range) or Battle_Error2 (no path). Success stores the new guard
    /// point and starts Move, unless the hero is unavailable, in a skill screen effect, or dizzy.
    /// </summary>
    public bool SetAssemblePos(Vector3 newGuardPos, bool force)
    {
        newGuardPos.y = 0f;

        if (isMelee)
        {
            if (CheckPointInMoveRange(ref newGuardPos, force))
            {
                // Calculate path to newGuardPos
                if (pathFindingList.Count > 0)
                {
                    pathFindingList.Clear();
                }
                EmPathfindingError error = PathfindingCenter.CalculatePath(myTransform.position, newGuardPos, pathFindingList);
                if (error == EmPathfindingError.success)
                {
                    guardPosition = newGuardPos;
                    // The move sound plays only when placement is not forced.
                    if (!force)
                    {
                        AudioMgr.PlaySound(heroSkillTemp.yidong);
                    }
                    if (IsAvaliable() && !isInSkillCastScreenEffect && isDizziness <= 0f)
                    {
                        ChangeState(ActorStatus.Move);
                    }
                    return true;
                }
                else
                {
                    UIPopTipsManager.PopText(StormLocalization.Get("Battle_Error2"), true, "ffffff");
                }
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Battle_Error3"), true, "ffffff");
            }
        }

        return false;
    }

    /// <summary>
    /// Distances are compared squared on x and z. Example with mobile 200 and the tower at the
    /// origin: (300,0,0) is clamped to (200,0,0). It is accepted because 90000 is not greater than
    /// 300²=90000. A point at (350,0,0) is clamped the same way, but returns false when force is
    /// false, since 122500 is greater than 90000. pos is changed even when false is returned.
    /// </summary>
    private bool CheckPointInMoveRange(ref Vector3 pos, bool force)
    {
        int mobile = heroTemp.mobile;
        float deltaX = pos.x - towerPos.x;
        float deltaZ = pos.z - towerPos.z;
        float distance = deltaX * deltaX + deltaZ * deltaZ;
        if (distance > mobile * mobile)
        {
            Vector3 deltaPos = pos - towerPos;
            pos = towerPos + deltaPos.normalized * mobile;
            if (force)
            {
                return true;
            }
            else
            {
                mobile += MOVE_RANGE_TOLERANCE;
                if (distance > mobile * mobile)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// If the weapon point is set not to show on birth, the weapon object stays hidden until
    /// UpdateBorn finishes the ChuSheng01 animation.
    /// </summary>
    protected override void EnterBorn()
    {
        GetPoint(EffectPoint.Weapon);
        weaponPoint = transWeapon.GetComponent<WeaponPoint>();
        if (weaponPoint != null && !weaponPoint.showOnBorn)
        {
            transWeapon.gameObject.SetActive(false);
        }
        stateDuration = actorAnim.PlayAni(AniType.ChuSheng01);
    }

    protected override void UpdateBorn()
    {
        if (stateTimer >= stateDuration)
        {
            if (transWeapon != null)
            {
                transWeapon.gameObject.SetActive(true);
            }
            ChangeState(ActorStatus.Idle);
        }
    }

    /// <summary>
    /// Init re-reads all data and reloads the asset. The path is then reset to the guard position
    /// as its only waypoint.
    /// </summary>
    protected override void EnterReborn()
    {
        Init(playerKey, actorInfo.myId);

        pathFindingList.Clear();
        pathFindingList.Add(guardPosition);
        ChangeState(ActorStatus.Idle);
    }

    /// <summary>
    /// Outside the fighting phase the hero turns to the camera.
    /// </summary>
    protected override void EnterIdle()
    {
        if (!LevelManagerBattle.IsFighting())
        {
            FaceToCamera();
        }

        actorAnim.PlayAni(AniType.ZhanDouDaiJi01);
    }

    /// <summary>
    /// Does not look for enemies while isInvisible is above 0.
    /// </summary>
    protected override void UpdateIdle()
    {
        if (isInvisible > 0f)
        {
            return;
        }

        LookingForEnemy();
    }

    /// <summary>
    /// Drops the current target and any melee attackers. It also blocks melee locking until
    /// QuitMove turns it back on.
    /// </summary>
    protected override void EnterMove()
    {
        actorAnim.PlayAni(AniType.PaoBu01);

        isMeleeCanLock = false;
        RemoveAttackTarget();
        RemoveMeleeAttacker();
    }

    /// <summary>
    /// On reaching the end of the path, the tower's hero flag is hidden, the hero faces guardAngle
    /// in formation, and goes idle.
    /// </summary>
    protected override void UpdateMove()
    {
        if (MoveByPathFinding())
        {
            towerCtrl.HideHeroFlagDelay();
            if (LevelManagerBattle.IsFormation()) //单机battle 加这个判断
            {
                FaceToAngle(guardAngle);
            }
            ChangeState(ActorStatus.Idle);
        }
    }

    protected override void QuitMove()
    {
        isMeleeCanLock = true;
    }

    protected override void EnterAssault()
    {
        actorAnim.PlayAni(AniType.PaoBu01);
    }

    /// <summary>
    /// Target checks use 20 as the CheckTargetAvailable argument. A melee hero drops a target that
    /// leaves its move circle, and otherwise chases, turns or attacks. A ranged hero cannot chase,
    /// so a target outside attack range is dropped. With no target left, melee returns to its guard
    /// point and ranged goes idle.
    /// </summary>
    protected override void UpdateAssault()
    {
        if (CheckTargetAvailable(20))
        {
            if (isMelee)
            {
                if (!IsTargetInMobileRange(attackTarget, towerPos))
                {
                    RemoveAttackTarget();
                }
                else if (!IsTargetInAttackRange())
                {
                    LookTo(attackTarget.myTransform.position);
                    MoveTo(attackTarget.myTransform.position);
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
                if (!IsTargetInAttackRange())
                {
                    RemoveAttackTarget();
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
        }

        if (attackTarget == null)
        {
            if (isMelee)
            {
                ChangeState(ActorStatus.AssaultBack);
            }
            else
            {
                ChangeState(ActorStatus.Idle);
            }
        }
    }

    protected override void EnterAssaultBack()
    {
        actorAnim.PlayAni(AniType.PaoBu01);
    }

    /// <summary>
    /// A true result from MoveTo counts as arrival. At the guard point the hero looks for a new
    /// enemy and goes idle if none is found.
    /// </summary>
    protected override void UpdateAssaultBack()
    {
        if (MoveTo(guardPosition))
        {
            if (!LookingForEnemy())
            {
                ChangeState(ActorStatus.Idle);
            }
        }
        else
        {
            LookTo(guardPosition);
        }
    }

    /// <summary>
    /// Runs after an attack. It keeps the same target when still valid, attacking again or
    /// re-pathing toward it for melee. Otherwise a melee hero away from its guard point walks back,
    /// and all others search for a new enemy.
    /// </summary>
    protected override void NextAttack()
    {
        if (CheckTargetAvailable(20))
        {
            if (IsTargetInAttackRange() && IsTargetInAttackDirection())
            {
                ChangeState(ActorStatus.Attack);
            }
            else
            {
                if (isMelee)
                {
                    PathfindingCenter.CalculatePath(myTransform.position, attackTarget.myTransform.position, pathFindingList);
                }
                ChangeState(ActorStatus.Assault);
            }
        }
        else
        {
            if (isMelee && !InGuardPosition())
            {
                ChangeState(ActorStatus.AssaultBack);
            }
            else if (!LookingForEnemy())
            {
                ChangeState(ActorStatus.Idle);
            }
        }
    }

    protected override void EnterCastSkill()
    {
        stateDuration = actorAnim.PlayAni(skillAnimType);
        if (skillAnimType == AniType.JiNeng01)
        {
            AudioMgr.PlaySound(heroSkillTemp.jineng);
        }
    }

    /// <summary>
    /// While the screen effect is active, only blackScreenTime is checked. After that time it
    /// clears the flag and switches the screen effects off. Later frames then wait for the full
    /// animation length before going to AttackIdle.
    /// </summary>
    protected override void UpdateCastSkill()
    {
        if (CheckTargetAvailable(ATTACK_MORE_RANGE))
        {
            LookTo(attackTarget.myTransform.position);
        }

        if (isInSkillCastScreenEffect)
        {
            if (stateTimer > blackScreenTime)
            {
                skillAnimType = AniType.None;
                isInSkillCastScreenEffect = false;
                LevelManagerBattle.instance.CastSkillScreenEffects(this, false);
            }
        }
        else
        {
            if (stateTimer > stateDuration)
            {
                ChangeState(ActorStatus.AttackIdle);
            }
        }
    }

    /// <summary>
    /// Turns the screen effects off if the state ends before blackScreenTime has passed.
    /// </summary>
    protected override void QuitCastSkill()
    {
        if (isInSkillCastScreenEffect)
        {
            skillAnimType = AniType.None;
            isInSkillCastScreenEffect = false;
            LevelManagerBattle.instance.CastSkillScreenEffects(this, false);
        }
    }

    /// <summary>
    /// Clear also hides any grave marker from before. rebornTimer is derived from the stored
    /// rebornTime here and counted down later in Grave.
    /// </summary>
    protected override void EnterDie()
    {
        base.EnterDie();

        stateDuration = actorAnim.PlayAni(AniType.SiWang01);
        AudioMgr.PlaySound(heroSkillTemp.siwang);
        Clear();
        rebornTimer = actorInfo.rebornTime / ATTACK_MORE_RANGE;
    }

    protected override void UpdateDie()
    {
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.Grave);
        }
    }

    /// <summary>
    /// The hero object is hidden and the grave effect starts where the hero died.
    /// </summary>
    protected override void EnterGrave()
    {
        HideActorObject();

        stateDuration = rebornTimer;
        ShowGraveFire();
    }

    /// <summary>
    /// When the timer reaches 0 or below, the hero moves to Reborn. Until then the grave effect
    /// slides toward towerPos at 100 units per second.
    /// </summary>
    protected override void UpdateGrave()
    {
        UpdateRebornTime();

        if (rebornTimer <= 0f)
        {
            ChangeState(ActorStatus.Reborn);
        }
        else
        {
            if (graveEffect != null)
            {
                graveEffect.transform.position = Vector3.MoveTowards(graveEffect.transform.position, towerPos, 100f * Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// Setting isReborn makes the next InitAtt skip InitAttMore.
    /// </summary>
    protected override void QuitGrave()
    {
        isReborn = true;
        HideGraveFire();
    }

    /// <summary>
    /// The tip shows the remaining time rounded up through (int)(t + 1). For example, 2.3 shows 3
    /// and 0.4 shows 1. The returned tip object is kept and passed back each frame.
    /// </summary>
    private void UpdateRebornTime()
    {
        rebornTimer -= Time.deltaTime;
        if (BattleTipsMgr.instance != null)
        {
            graveTipGo = BattleTipsMgr.instance.ShowRebornTime(towerPos + POS_GRAVE_FIRE, (int)(rebornTimer + 1f), graveTipGo);
        }
    }

    /// <summary>
    /// Compares the squared x/z distance to guardPosition against 10 squared, so within 10 units
    /// counts as in position.
    /// </summary>
    private bool InGuardPosition()
    {
        Vector3 vec = myTransform.position - guardPosition;
        return vec.x * vec.x + vec.z * vec.z <= 10 * 10;
    }

    /// <summary>
    /// Does nothing if the hero is not alive. JiNeng01 always enters CastSkill, even while already
    /// casting. It reads blackTime, starts the screen effects, and gives effect 50001's transform
    /// to the level manager. Other animation types do not interrupt a cast already in progress.
    /// </summary>
    public override void CastSkill(AniType type, SkillManager skill)
    {
        if (!IsAlive())
        {
            return;
        }

        if (type == AniType.JiNeng01)
        {
            blackScreenTime = StaticDataCenter.GetTime(skill.skillCtrlTemp.blackTime);
            skillAnimType = type;
            ChangeState(ActorStatus.CastSkill);

            // Set after ChangeState, so anything that runs while entering the state still sees the
            // old value.
            isInSkillCastScreenEffect = true;
            EffectData effectData = EffectController.PlayEffectRelease(50001, myTransform.position);
            LevelManagerBattle.instance.CastSkillScreenEffects(this, true);
            LevelManagerBattle.instance.SetCastSkillEffects(effectData.transform);
        }
        else
        {
            if (curState != ActorStatus.CastSkill)
            {
                skillAnimType = type;
                ChangeState(ActorStatus.CastSkill);
            }
        }
    }

    /// <summary>
    /// Returns true when movement is finished. While dizzy it returns false and does not move.
    /// Melee heroes step toward the first waypoint, remove it once MoveTo returns true, and return
    /// false while any remain.
    /// </summary>
    public bool MoveByPathFinding()
    {
        if (isDizziness > 0f)
        {
            return false;
        }

        if (isMelee) //Ranged Hero 只采用 默认MoveTo
        {
            if (pathFindingList.Count > 0)
            {
                LookTo(pathFindingList[0]);
                if (MoveTo(pathFindingList[0]))
                {
                    pathFindingList.RemoveAt(0);
                }
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Melee heroes also need the target inside their move circle around towerPos before the base
    /// rules apply.
    /// </summary>
    public override bool CanAttack(ActorAIBase targetActor)
    {
        if (isMelee && !IsTargetInMobileRange(targetActor, towerPos))
        {
            return false;
        }

        return base.CanAttack(targetActor);
    }

    /// <summary>
    /// Attacks at once when in range and facing the target. A target in alert range starts Assault:
    /// at once for ranged, and for melee only if the target is inside the move circle and a path is
    /// found. Otherwise the target is dropped and false is returned.
    /// </summary>
    public override bool AttackOrAssault()
    {
        if (IsTargetInAttackRange() && IsTargetInAttackDirection())
        {
            ChangeState(ActorStatus.Attack);
            return true;
        }

        if (IsTargetInAlertRange(attackTarget))
        {
            if (isMelee)
            {
                if (IsTargetInMobileRange(attackTarget, towerPos))
                {
                    EmPathfindingError error = PathfindingCenter.CalculatePath(myTransform.position, attackTarget.myTransform.position, pathFindingList);
                    if (error == EmPathfindingError.success)
                    {
                        ChangeState(ActorStatus.Assault);
                        return true;
                    }
                }
            }
            else
            {
                ChangeState(ActorStatus.Assault);
                return true;
            }
        }

        RemoveAttackTarget();
        return false;
    }

}
