/*
 * Drives one enemy unit in a tower-defence battle: it builds combat stats from a monster template
 * scaled by level ratios, then runs a state machine through birth delay, walking a path, portals,
 * fighting, casting skills, dying, and escaping at an end point. Path progress is kept in
 * curPathDistance, which only grows, and each new whole percent of it can fire passive skill
 * triggers. Init must run first, because InitData fills enemyTemp, reportMonster and skillAI,
 * which nearly every state handler reads. InitPath must run before any state that moves along the
 * path.
 */
using UnityEngine;
using FengBao;

public class MonsterAI : ActorAIBase
{
	public const float FALL_SPEED = 800;

	/// <summary>
	/// Looked up by monster id in InitData and may be null, in which case BuildActorInfo and asset
	/// loading are skipped, although most later handlers read it without a check.
	/// </summary>
	public MonsterTemplateVO enemyTemp;					// 模板数据
	public Pathfinding pathFinding;		    			// 寻路
	public float curPathDistance;						// 在当前路径上的累积距离（动态）

    Vector3 nextPathPosition;
	/// <summary>
	/// Last whole percent of the path already handled by CheckMovePathPercent, so each percent
	/// fires its trigger at most once.
	/// </summary>
	int percentDistanceOnPath;

	/// <summary>
	/// Seconds the monster waits after birth before walking; it only counts down while the battle
	/// is fighting.
	/// </summary>
	float birthIdleTime;

	/// <summary>
	/// Set while the monster hangs attached to the monster that summoned it; cleared by HangOver
	/// and Clear.
	/// </summary>
	public MonsterAI summoner;

	public WarReportMonster reportMonster;

	public void Init(int monsterId, int birthTime = 0)
	{
		// The delay is converted to seconds before InitData runs, so the template loaded later
		// cannot reset it.
		birthIdleTime = StaticDataCenter.GetTime(birthTime);

		InitData(monsterId);

		if (enemyTemp != null) {
			LoadActorAsset(enemyTemp.model);
		}
	}

	public override void Release()
	{
		// The path object is dropped before the base release so a recycled monster gets a fresh
		// Pathfinding from InitPath.
		pathFinding = null;
		base.Release();
	}

	public override void Clear()
	{
		base.Clear();
		summoner = null;
	}

	protected override void InitData(int actorId)
	{
		base.InitData(actorId);

		enemyTemp = StaticDataCenter.GetMonsterTemplate(actorId);
		if (enemyTemp != null) {
			isBoss = enemyTemp.boss > 0;
		}

		reportMonster = WaveRecord.GetMonster(actorId);
		// The shared report entry is taken from the monster record, so die counts go to this
		// monster id's statistics.
		report = reportMonster.reportActor;

		BuildActorInfo();

		// An existing SkillAIBoss component is reused when the GameObject is recycled, so skills
		// are not added twice.
		skillAI = gameObject.GetComponent<SkillAIBoss>();
		if (skillAI == null) {
			skillAI = gameObject.AddComponent<SkillAIBoss>();
		}
		skillAI.InitSkillData(this);

		buffManager.InitBuffMgr(this);
	}

	protected void BuildActorInfo()
	{
		if (enemyTemp == null) {
			return;
		}

		if (!string.IsNullOrEmpty(enemyTemp.nameID)) {
			// Every stat is written to both actorInfo and actorInfoBackUp, so the backup keeps the
			// unmodified template values.
			actorInfoBackUp.name = actorInfo.name = StormLocalization.Get(enemyTemp.nameID);
		}
		actorInfoBackUp.myId = actorInfo.myId = enemyTemp.monsterID;
		SetType(enemyTemp.monsterType, enemyTemp.target);

		actorInfoBackUp.camp = actorInfo.camp = CampType.Enemy;
		actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = enemyTemp.moveSpeed;
		actorInfoBackUp.warning = actorInfo.warning = enemyTemp.warning;
		actorInfoBackUp.range = actorInfo.range = enemyTemp.range;
		actorInfoBackUp.colliderRadius = actorInfo.colliderRadius = enemyTemp.colliderRadius;

		long hp = enemyTemp.hp;
		// Computed as long before dividing, so large HP values survive the percentage scaling; for
		// example, hp 1000 with enemyHpRatio 150 gives 1500, and integer division drops any
		// fraction.
		hp = hp * LevelManagerBattle.enemyHpRatio / 100;
		actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = hp;

		long attack = enemyTemp.attack;
		attack = attack * LevelManagerBattle.enemyAttackRatio / 100;
        actorInfoBackUp.attack = actorInfo.attack = (int)attack; 

		actorInfoBackUp.attackCd = actorInfo.attackCd = StaticDataCenter.GetTime(enemyTemp.attackSpeed);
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
		actorInfoBackUp.taunt = actorInfo.taunt = enemyTemp.taunt;
		actorInfoBackUp.tauntPriority = actorInfo.tauntPriority = enemyTemp.tauntPriority;

		keyTime1 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame1);
		keyTime2 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame2);
		keyTime3 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame3);
		attackEffect1 = enemyTemp.attackEffects1;
		attackEffect2 = enemyTemp.attackEffects2;
		attackEffect3 = enemyTemp.attackEffects3;
		soundAttack = enemyTemp.gongji;

		// A scale of 0 falls back to 10000, which is 1.0; a template scale of 15000 gives
		// modelScale 1.5 and an actorHeight 1.5 times the template height.
		float defaultScale = enemyTemp.scale == 0 ? 10000 : enemyTemp.scale;
		modelScale = defaultScale / 10000.0f;
		actorHeight = modelScale * enemyTemp.high;
		actorSize = enemyTemp.colliderRadius;
		isDizziness = isSilence = isInvisible = 0.0f;
	}

    protected override void InitAtt()
    {
		// 播放出生音效
		if (LevelManagerBattle.IsFormationOrFighting ()) {
			// The birth sound plays only in formation or fighting phases.
			AudioMgr.PlaySound(enemyTemp.chusheng);
		}
        CreateShadow();

		if (LevelManagerBattle.battlePanel != null) {
			if (isBoss) {
				LevelManagerBattle.ShowBossInfo(true);
			}
			UpdateHpSlider();
		}
        
		base.InitAtt();

		if (LevelManagerBattle.IsFighting()) {
			// 召唤者只在地上实体，自己飞天上，否则出生
			if (summoner == null || curState != ActorStatus.Hang) {
				ChangeState(ActorStatus.Born);
				StartBattle();
			}
		} else {
			ChangeState(ActorStatus.Idle);
		}
    }

	protected override void InitEffect()
	{
		base.InitEffect();
		skillAI.PreloadPassiveEffect();
		EffectController.PreloadEffect(this, enemyTemp.attackEffects1);
		EffectController.PreloadEffect(this, enemyTemp.attackEffects2);
		EffectController.PreloadEffect(this, enemyTemp.attackEffects3);
	}
	
	public override void StartBattle()
	{
		// Always-type passive triggers fire at battle start, before any movement.
		skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.Always, 0);

		// A monster still in its birth delay stays idle; UpdateIdle moves it once the delay runs
		// out.
		if (curState == ActorStatus.Idle && birthIdleTime <= 0) {
			ChangeState(ActorStatus.Move);
		}
    }

	public void InitPath(int pathId, float pathDist, Vector3 curPos)
	{
		if (pathFinding == null) {
			pathFinding = new Pathfinding();
		}
		// The path is created lazily and then positioned at the given distance, after which the
		// transform is snapped to it.
		pathFinding.SetPath(pathId, pathDist, curPos);
		InitMyPositionFromPathFinding();
	}

	public void InitMyPositionFromPathFinding()
	{
		myTransform.position = pathFinding.myPosition;
		curPathDistance = pathFinding.myDistance;
		myTransform.LookAt(pathFinding.nextPosition);
		// The starting percent is set without firing triggers, so a monster placed at 60 of a
		// 200-long path starts at 30 and fires nothing for 1 to 30.
		percentDistanceOnPath = (int)(curPathDistance * 100.0f / pathFinding.pathLength);
	}

	bool MoveOnPath(float speed)
	{
		pathFinding.MoveOnPath(speed);
		myTransform.position = pathFinding.myPosition;
		// Progress is kept as a maximum, so a pathfinding step that reports a smaller distance
		// never lowers curPathDistance.
		if (curPathDistance < pathFinding.myDistance) {
			curPathDistance = pathFinding.myDistance;
		}
		LookTo(pathFinding.nextPosition);

		CheckMovePathPercent();

		// 到达终点
		if (curPathDistance > pathFinding.pathLength) {
			MoveOver(null);
			return false;
		}

		return true;
	}

	public void BackToMyPath()
	{
		// Rejoins the path near the current position after chasing a target, keeping earlier
		// progress if the path reports less.
		pathFinding.BackToPath(myTransform.position, curPathDistance);

		if (curPathDistance < pathFinding.myDistance) {
			curPathDistance = pathFinding.myDistance;
		}

		CheckMovePathPercent();
	}

	public override int GetDistanceOnPath(ActorAIBase target)
	{
		// The target is ignored; the result is the distance still left to walk, truncated to an
		// int.
		return (int)(pathFinding.pathLength - curPathDistance);
	}

	public float RemainPathDistance()
	{
		if (pathFinding != null) {
			return pathFinding.pathLength - curPathDistance;
		}
		// With no path the monster counts as infinitely far from the end.
		return float.MaxValue;
	}

	void CheckMovePathPercent()
	{
		// Example: pathLength 200 and curPathDistance 51 give percentNow 25. If 22 was last
		// handled, triggers fire for 23, 24 and 25, stopping at the first one that fires, and the
		// mark still jumps to 25 so skipped percents are not retried.
		int percentNow = (int)(curPathDistance * 100.0f / pathFinding.pathLength);
		if (percentDistanceOnPath < percentNow) {
			while (percentDistanceOnPath < percentNow) {
				percentDistanceOnPath++;
				if (skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnPathPercent, percentDistanceOnPath)) {
					break;
				}
			}
			percentDistanceOnPath = percentNow;
		}
	}

	void MoveOver(EndPointAI epAI)
	{
		TDDebug.LogAI(actorInfo.name + " Escape " + epAI, DebugLevel.Info);

		if (epAI == null) {
			// Escaping at the end of the path with no known end point uses the end point closest
			// to the monster.
			epAI = LevelManagerBattle.FindClosestEndPoint(myTransform.position);
		}

		// 没有终点或者终点还活着
		if (epAI == null || epAI.PlayOnHurt(-enemyTemp.damage)) {
			if (enemyTemp.damage > 0) {
				EffectData effBoom = EffectController.PlayEffect(70023, this, EffectPlayType.RELEASE);
				effBoom.Ejection();

				// The death animation length drives the Disappear fade that follows.
				stateDuration = actorAnim.PlayAni(AniType.SiWang01, 1.0f);
			}

			ChangeState(ActorStatus.Disappear);
			UpdateHpSlider();
			Clear();

			// 贼溜了，通知关卡管理
			LevelManagerBattle.instance.enemyDiedNum ++;
		} else {
			WinLose(true);
		}
	}

	protected override void EnterBorn()
	{
		stateDuration = actorAnim.PlayAni(AniType.ChuSheng01, 1.0f);
	}

	protected override void UpdateBorn()
	{
		// 显示出来之后开始计时
		if (birthIdleTime > 0 && LevelManagerBattle.IsFighting()) {
			birthIdleTime -= Time.deltaTime;
		}

		// When the birth clip ends, a remaining delay sends the monster to Idle, and no delay
		// sends it straight to Move.
		if (stateTimer >= stateDuration) {
			if (birthIdleTime > 0) {
				ChangeState(ActorStatus.Idle);
			} else {
				ChangeState(ActorStatus.Move);
			}
		}
	}

	protected override void QuitBorn()
	{
	}

	protected override void EnterIdle()
	{
		stateDuration = actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1.0f);
	}			

	protected override void UpdateIdle()
	{	
		if (birthIdleTime > 0 && LevelManagerBattle.IsFighting()) {
			birthIdleTime -= Time.deltaTime;
			// The delay is clamped to 0 once it runs out, so StartBattle and UpdateBorn see no
			// delay left.
			if (birthIdleTime < 0) {
				birthIdleTime = 0;
				ChangeState(ActorStatus.Move);
				return;
			}
		}

		// 隐身不寻敌
		if (isInvisible > 0) {
			return;
		}

		// 如果被诱惑，那么也寻找蛋僵，不然Archer不打蛋僵
		if (isTempted > 0) {
			LookingForEnemy();
		}
	}

	protected override void EnterHang()
	{
		stateDuration = actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1.0f);
	}

	protected override void UpdateHang()
	{
		// 来源于召唤，直接瞬移到指定位置
		if (summoner != null) {
			// Hanging on a summoner, the monster is repositioned every frame so that its
			// EffectPoint.Tou point lands on the summoner's EffectPoint.Jiao point, matching its
			// rotation.
			BeInvisible(true, 10.0f);
			Vector3 offset = GetPoint(EffectPoint.Tou).position - myTransform.position;
			Vector3 destPos = summoner.GetPoint(EffectPoint.Jiao).position - offset;
			myTransform.position = destPos;
			myTransform.rotation = summoner.myTransform.rotation;

			if (!summoner.IsAvaliable()) {
				// When the summoner is no longer available the monster detaches, taking over the
				// summoner's path progress.
				HangOver();
			} 
		} else {
			Vector3 pos = myTransform.position;
			// Without a summoner it drops at FALL_SPEED units per second until y reaches 0, then
			// switches to AttackIdle.
			pos.y -= Time.deltaTime * FALL_SPEED;
			if (pos.y <= 0) {
				pos.y = 0;
				ChangeState(ActorStatus.AttackIdle);
			}
			myTransform.position = pos;
		}
	}

	protected override void QuitHang()
	{
	}	

	public override void HangOver()
	{
		// Needs summoner still set, since the path progress is copied from it before the reference
		// is cleared.
		curPathDistance = summoner.curPathDistance;
		summoner = null;
		BeInvisible(false);
	}

	protected override void EnterMove()
	{
		actorAnim.PlayAni(AniType.PaoBu01, 1.0f);
	}

	protected override void UpdateMove()
	{
		// 发现敌人进入攻击状态
		if (LookingForEnemy()) {
			return;
		}

		// 正常情况在路径上移动
		if (MoveOnPath(actorInfo.moveSpeed)) {
			CheckStartPortal();
		}
	}

	// 其他地方也要调用，例如召唤出来的可能就在传送门附近
	public void CheckStartPortal()
	{
		if (pathFinding.IsInPortal()) {
			pathFinding.myPathMark.ShowStartEffect();

			// 瞬间传送
			if (pathFinding.myPathMark.transferTime <= 0) {
				EndPortal();
			} else {
				ChangeState(ActorStatus.Portal);
			}
		}
	}
	public void EndPortal()
	{
		// Moving with speed 0 ends the portal move, and the transform is then snapped to the path
		// position after the portal.
		pathFinding.MoveToEndPortal(0);
		InitMyPositionFromPathFinding();
	}

	bool MoveOnPortal(float speed)
	{
		bool isArrived = pathFinding.MoveToEndPortal(speed);
		myTransform.position = pathFinding.myPosition;
		LookTo(pathFinding.myPathMark.endPosVec3);
		return isArrived;
	}

	/// <summary>
	/// Set once MoveToEndPortal reports arrival, so later frames stop moving.
	/// </summary>
	bool isPortalArrived;

	float portalDistance;		//传送距离
	float portalSpeed;			//移动速度
	float portalStartTime;		//传送起始点
	float portalTime;			//传送持续时间

	protected override void EnterPortal()
	{
		isPortalArrived = false;
		stateDuration = pathFinding.myPathMark.transferTime;
		portalDistance = pathFinding.myPathMark.GetPortalDistance();

		// 1 隐身传送
		if (pathFinding.myPathMark.portalType == PortalType.Invisible) {
			portalStartTime = 0;
			portalTime = stateDuration;
			SetInvisible(true);
		} 
		// 2 转身跳跃传送
		else if (pathFinding.myPathMark.portalType  == PortalType.Jump) {
			// A jump portal waits 2/9 of the transfer time, then moves over the next 3/9. With a
			// 0.9 s transfer it starts at 0.2 s and travels for 0.3 s, so the speed is the portal
			// distance divided by 0.3.
			float startTime = stateDuration * 2 / 9;
			float xx = stateDuration * 3 / 9;
			portalStartTime = startTime;
			portalTime = xx;
			actorAnim.PlayAniWithTime(AniType.TiaoYue01, stateDuration); 
		} 
		else if (pathFinding.myPathMark.portalType == PortalType.Fly) {
			portalStartTime = 0;
			portalTime = stateDuration;
			actorAnim.PlayAniWithTime(AniType.ZhanDouDaiJi01, stateDuration); 
		}

		// The speed covers the whole portal distance within portalTime; the rest of stateDuration
		// only plays the animation.
		portalSpeed = portalDistance / portalTime;

		// BeInvisible lasts the full transfer time; QuitPortal ends it early when the state is
		// left.
		BeInvisible(true, pathFinding.myPathMark.transferTime);

		UpdateHpSlider();
	}

	protected override void UpdatePortal()
	{
		if (!isPortalArrived && stateTimer >= portalStartTime) {
			isPortalArrived = MoveOnPortal(portalSpeed);
		}

		// After the transfer time the monster resumes walking, and QuitPortal snaps it to the end
		// of the portal whether or not it arrived.
		if (stateTimer >= stateDuration) {
			ChangeState(ActorStatus.Move);
		}
	}

	protected override void QuitPortal()
	{
		EndPortal();
		// Only the Invisible portal type called SetInvisible(true) in EnterPortal, so only that
		// type is undone here.
		if (pathFinding.myPathMark.portalType == PortalType.Invisible) {
			SetInvisible(false);
		}
		BeInvisible(false);

		UpdateHpSlider();
	}


	protected override void EnterMovePos()
	{
		actorAnim.PlayAni(AniType.PaoBu01, 1.0f);
	}

	protected override void UpdateMovePos()
	{
		// 先判断目标是否活着
		if (CheckTargetAvailable()) {
			LookTo(nextStepPos);
			// MoveTo returning true means the positioning point was reached; the monster then
			// closes in on the target.
			if (MoveTo(nextStepPos)) {
				ChangeState(ActorStatus.Assault);
			}
		} else {
			ChangeState(ActorStatus.AssaultBack);
		}
	}

	protected override void EnterAssault()
	{
		actorAnim.PlayAni(AniType.PaoBu01, 1.0f);
	}

	protected override void UpdateAssault()
	{
		// 先判断目标是否活着
		if (CheckTargetAvailable()) {
			// Checks run in order: first get into range, then turn to face the target, and only
			// then attack.
			if (!IsTargetInAttackRange()) {
				MoveTo(attackTarget.myTransform.position);
				LookTo(attackTarget.myTransform.position);
			} else if (!IsTargetInAttackDirection()) {
				LookTo(attackTarget.myTransform.position);
			} else {
				ChangeState(ActorStatus.Attack);
			}
		} else {
			ChangeState(ActorStatus.AssaultBack);
		}
	}

	protected override void EnterAssaultBack()
	{
		// 如果受到诱惑每野外等待
        if (isTempted > 0) {
			ChangeState(ActorStatus.Idle);
		} else {
			BackToMyPath();
			ChangeState(ActorStatus.Move);
		}
	}

	protected override void NextAttack()
	{
		// 先判断目标是否活着
		if (CheckTargetAvailable()) {
			// 如果在攻击范围内，先攻击
			if (IsTargetInAttackRange() && IsTargetInAttackDirection()) {
				ChangeState(ActorStatus.Attack);
			} else {
				ChangeState(ActorStatus.Assault);
			}
		} else if (!LookingForEnemy()) {
			ChangeState(ActorStatus.AssaultBack);
		}
	}

	/// <summary>
	/// Holds the phase of a split a/b/c skill animation, or ' ' for a single clip.
	/// </summary>
	char playingAniABC;
	protected override void EnterCastSkill()
	{
		if (actorAnim.HasAniABC(skillAnimType)) {
			stateDuration = actorAnim.PlayAniABC(skillAnimType, 'a');
			playingAniABC = 'a';
		} else {
			stateDuration = actorAnim.PlayAni(skillAnimType, 1.0f);
			playingAniABC = ' ';
		}
	}

	protected override void UpdateCastSkill()
	{
		// During the wind-up the cast bar shows stateTimer / preCastSkillTime. Once the wind-up
		// has passed it is zeroed, and that tells QuitCastSkill the cast was not interrupted.
		if (preCastSkillTime > 0) {
			if (stateTimer > preCastSkillTime) {
				HpSliderMgr.instance.HideCastSlider(this.gameObject);
				if (castWarningEffect != null) {
					castWarningEffect.Stop();
					castWarningEffect = null;
				}
				preCastSkillTime = 0;
			} else {
				HpSliderMgr.instance.ShowCastSlider(this.gameObject, stateTimer / preCastSkillTime, actorHeight, 
				    isBoss ? ESliderType.SliderBossCastSkill:ESliderType.SliderEnemyCastSkill);
			}
		}

		if (playingAniABC == ' ') {
			if (stateTimer >= stateDuration) {
                if (isCastingSkill)
                {
                    // A single clip is replayed, extending stateDuration, for as long as the skill
                    // is still casting.
                    stateDuration += actorAnim.PlayAni(skillAnimType, 1.0f);
                }
                else
                {
				    ChangeState(ActorStatus.AttackIdle);
                }
			}
		} else if (playingAniABC == 'a') {
			if (stateTimer >= stateDuration) {
				// Phase a plays once. Phase b holds until isCastingSkill turns false, and phase c
				// then plays out before AttackIdle.
				stateDuration = actorAnim.PlayAniABC(skillAnimType, 'b');
				playingAniABC = 'b';
			}
		} else if (playingAniABC == 'b') {
			if (!isCastingSkill) {
				stateDuration = actorAnim.PlayAniABC(skillAnimType, 'c');
				playingAniABC = 'c';
			}
		} else if (playingAniABC == 'c') {
			if (stateTimer >= stateDuration) {
				playingAniABC = ' ';
				ChangeState(ActorStatus.AttackIdle);
			}
		}
	}

	protected override void QuitCastSkill()
	{
		// A non-zero wind-up here means the state was left before the wind-up finished, so the
		// skill is interrupted and its cast bar and warning effect are removed.
		if (preCastSkillTime > 0) {
			skillAI.Interrupt();
			BattleTipsMgr.instance.ShowCastInterrupt(myTransform.position + damageTipOffset);
			HpSliderMgr.instance.HideCastSlider(this.gameObject);
			if (castWarningEffect != null) {
				castWarningEffect.Stop();
				castWarningEffect = null;
			}
			preCastSkillTime = 0;
		}
	}


	protected override void EnterWin()
	{
		stateDuration = actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1.0f);
	}

	protected override void UpdateWin()
	{
		// Once the idle clip has run its length, the Win state is requested again.
		if (stateTimer > stateDuration) {
			ChangeState(ActorStatus.Win);
		}
	}

	bool isBossPlayDieEffect = false;
	protected override void EnterDie()
	{
		base.EnterDie();
			
		if (actorAnim != null && actorAnim.myAnimation != null) {
			// The second death clip is used only when IsProbability(3000) passes and the animation
			// actually has that clip.
			if (IsProbability(3000) && actorAnim.myAnimation.GetClip(AniType.SiWang02.ToString()) != null) {
				stateDuration = actorAnim.PlayAni(AniType.SiWang02, 1.0f);
			} else {
				stateDuration = actorAnim.PlayAni(AniType.SiWang01, 1.0f);
			}
		}

		EffectController.PlayEffect(enemyTemp.dieEffect, this, EffectPlayType.RELEASE);

		AudioMgr.PlaySound(enemyTemp.siwang);
		LevelManagerBattle.EnemyKilled(myTransform.position, enemyTemp);
		// Clear runs after the kill is reported to LevelManagerBattle, so the template-based kill
		// handling still sees a full monster.
		Clear();

		// The boss death effect is switched on once here and switched off after one second in
		// UpdateDie, or in QuitDie if the state ends sooner.
		if (isBoss && !isBossPlayDieEffect) {
			isBossPlayDieEffect = true;
			LevelManagerBattle.BossDieEffect(true);
		} else {
			isBossPlayDieEffect = false;
		}
	}

	protected override void UpdateDie()
	{

        // boss死亡时间短点
        if (isBossPlayDieEffect && stateTimer >= 1.0f) {
			isBossPlayDieEffect = false;
			LevelManagerBattle.BossDieEffect(false);
		}

		if (stateTimer >= stateDuration) {
			ChangeState(ActorStatus.Disappear);
		
			if (isBoss) {
				// The boss death is reported when the death animation ends, not when the monster
				// dies.
				LevelManagerBattle.BossDie(this);
			}

		}
	}

	protected override void QuitDie()
	{
		if (isBossPlayDieEffect) {
			isBossPlayDieEffect = false;
			LevelManagerBattle.BossDieEffect(false);
		}
	}

	protected override void UpdateDisappear()
	{
        // Alpha fades linearly from 1 to 0 over stateDuration; once past it, the monster is
        // destroyed and the win/lose check runs.
        float alpha = (stateDuration - stateTimer) * 1 / stateDuration;
        SetAlpha(alpha);
		if (stateTimer > stateDuration) {
			LevelManagerBattle.DestroyMonster(this);
			LevelManagerBattle.CheckEnemyDieWinLose(this);
		}
	}

	public void ReachEndPoint(EndPointAI epAI)
	{
		TDDebug.LogAI(actorInfo.name + " ReachEndPoint", DebugLevel.Info);
		attackTarget = epAI;
		ChangeState(ActorStatus.ReachEnd);
	}

	protected override void EnterReachEnd()
	{
		stateDuration = actorAnim.PlayAni(AniType.GongJi01, 1.0f);
		attackKeyframeTime = keyTime1;
		// The hit keyframe is clamped to the clip length, so the end-point hit still fires even
		// when keyTime1 is longer than the animation.
		if (attackKeyframeTime > stateDuration) {
			attackKeyframeTime = stateDuration;
		}
		attackCasted = false;
	}

	protected override void UpdateReachEnd()
	{
		if (attackTarget != null) {
			LookTo(attackTarget.myTransform.position);
		}

		// attackCasted makes MoveOver run exactly once per ReachEnd state.
		if (!attackCasted && stateTimer >= attackKeyframeTime) {
			attackCasted = true;
			// 无额外计算
            MoveOver(attackTarget as EndPointAI);
		}
	}

	protected override void QuitReachEnd()
	{
            if (attackTarget as EndPointAI != null) {
            attackTarget = null;
        }
    }

	public override bool AttackOrAssault()
	{
		// 蛋僵移动过程中被抓住攻击则发起位置攻击（不然会发生不满足攻击范围的情况）
		if (attackTarget.isCampHero && attackTarget.curState != ActorStatus.Move) {
			posingData = PathfindingCenter.EnemyPositioning(attackTarget.dataList, attackTarget.myTransform.position, myTransform.position, 
                    (int)actorInfo.colliderRadius, 
			                            attackTarget.actorInfo.colliderRadius + (int)actorInfo.range);
			if (posingData != null) {
				nextStepPos = posingData.pos;
				ChangeState(ActorStatus.MovePos);
				return true;
			}
        }
        return base.AttackOrAssault();
    }

	public override bool CanAttack(ActorAIBase targetActor)
	{
		// Targets across a road edge can never be attacked, whatever the base checks say.
		if (PathfindingCenter.IsCrossRoadEdge(myTransform.position, targetActor.myTransform.position)) {
				return false;
		}
		return base.CanAttack(targetActor);
	}

	private float preCastSkillTime;
	private EffectData castWarningEffect;

	// 我主动释放技能
	public override void CastSkill(AniType type, SkillManager skill)
	{
		if (!IsAlive()) {
			return;
		}

		int preTime = skill.GetPreCastTime();
		// Wind-ups shorter than the interruptCast constant get no wind-up phase, no cast bar and
		// no warning effect.
		if (preTime < StaticDataCenter.GetConstVO().interruptCast) {
			preCastSkillTime = 0;
		} else {
			preCastSkillTime = StaticDataCenter.GetTime(preTime);

			if (preCastSkillTime > 0) {
				// cast
				HpSliderMgr.instance.ShowCastSlider(this.gameObject, 0, actorHeight, 
						isBoss ? ESliderType.SliderBossCastSkill:ESliderType.SliderEnemyCastSkill);

                
				if (skill.skillEffectAI1 != null) {
					var castTarget = skill.skillEffectAI1.GetCastWarningTarget();				
					if (castTarget != null) { 
						castWarningEffect = EffectController.PlayEffect(10, castTarget, EffectPlayType.RELEASE);
						if (castWarningEffect != null) {
							// The warning effect is scaled to twice castWarningRange, treating the
							// range as a radius.
							castWarningEffect.SetLocalScale(skill.skillEffectAI1.castWarningRange * 2);
						}
					}
				}

			} // end if time
		} // end if disturb

		skillAnimType = type;
		// skillAnimType must be set before the state change, because EnterCastSkill reads it.
		ChangeState(ActorStatus.CastSkill);
	}

	public override void ReportDie()
	{
		report.dieCount++;
		// The lifetime since birthTime is added to the total in ta and compared with the stored
		// values in tl and ts.
		short lifeTime = WaveRecord.GetShortTime(Time.time - birthTime);
		reportMonster.ta += lifeTime;
		if (reportMonster.tl < lifeTime) {
			reportMonster.tl = lifeTime;
		} else if (reportMonster.ts > lifeTime) {
			reportMonster.ts = lifeTime;
		}
	}

	private const char PLAY_ANI_NONE = ' ';
	private const char PLAY_ANI_A = 'a';
	private const char PLAY_ANI_B = 'b';
	private const char PLAY_ANI_C = 'c';
}
