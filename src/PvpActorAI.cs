/*
 * Drives one hero in a cross-server duel as a state machine on ActorAIBase. The hero runs in from
 * off-screen to its stand point, then runs to its fight point, then plays the rounds that
 * LevelManagerPVP hands it. PlayRound stores the round's damage and cure figures and picks one of
 * three paths: apply them at once, play a normal attack, or cast a skill. The Attack and CastSkill
 * states release those figures on keyframes through PlayHurt, on this hero and on enemyActorAI.
 * Finished actions set isActionEnd and call the manager back (HeroBornOver, StartFight, NextRound,
 * NextBattle) so it can advance. Buff effects are held per buff ID until removed or cleared.
 */
using FengBao_StaticData;
using System.Collections.Generic;
using UnityEngine;
using FengBao;

/// <summary>
/// 跨服对战玩家。
/// </summary>
public class PvpActorAI : ActorAIBase
{
	/// <summary>
	/// Added to damageTipOffset.y after base setup, so this actor's damage tips float higher.
	/// </summary>
	public const float PVP_BATTLE_TIP_OFFSET_Y = 100;
	/// <summary>
	/// How far behind its stand point Init places the hero, so Born shows it running in.
	/// </summary>
	public const float RUN_TO_STAND_DISTANCE = 1000f;
	/// <summary>
	/// Seconds the Lose state waits after playing its effect before moving to LoseIdle and calling
	/// NextBattle.
	/// </summary>
	public const float FUHUO_EFFECT_WAIT_TIME = 1f;
	public const float ACTOR_MOVE_SPEED = 800f;

	public const float ANIM_ATTACK_SPEED = 1f;
	public const float ANIM_DIE_SPEED = 1f;
	public const float ANIM_HURT_SPEED = 1f;

	/// <summary>
	/// Phases of a skill cast. UpdateCastSkill moves through PREACTION, BLACK, ATTACK and OVER in
	/// that order, and only tests them for equality.
	/// </summary>
	public const int EFFECT_PLAYING_NONE = 0;
	public const int EFFECT_PLAYING_PREACTION = 1;
	public const int EFFECT_PLAYING_BLACK = 2;
	public const int EFFECT_PLAYING_ATTACK = 3;
	public const int EFFECT_PLAYING_OVER = 5;

	/// <summary>
	/// Used as attackEffects when no show template is found. Every effect check requires
	/// attackEffects &gt; 0, so no flight or placed effect plays for it.
	/// </summary>
	private const int HIT_DEFAULT_EFFECT = 0; //被击默认特效ID

	public HeroTemplateVO heroTemp;

	public HeroSkillTemplateVO heroSkillTemp;
	public PvpShowTemplateVO pvpShowTemp;

	/// <summary>
	/// Opponent whose HP, rage and hit reactions this hero drives directly. It must be set before
	/// InitRound, PlayRound or UpdateMove runs, and Clear sets it back to null.
	/// </summary>
	public PvpActorAI enemyActorAI;

	private long curHp; //当前血量
	private long maxHp; //最大血量
	public int curMp; //当前怒气值

	/// <summary>
	/// Deltas stored by PlayRound and spent when the attack lands or split across skill hits.
	/// PlayHurt adds damage and cure to HP alike, so a loss must arrive as negative damage.
	/// </summary>
	private long roundMyDamage;
	private long roundMyCure;
	private long roundEnemyDamage;
	private long roundEnemyCure;

	/// <summary>
	/// Bit flags from the round's attackType. PlayRound reads bits 16 and 1, and PlayHurt reads
	/// bits 1, 2, 4, 8 and 16 when choosing tips.
	/// </summary>
	private int roundType;

	public int skillId;
	private SkillTemplateVO skillTemp;
	/// <summary>
	/// Counts skill hits landed in the current round; StopRound resets it.
	/// </summary>
	private int skillComboNum;

	/// <summary>
	/// Sum of the damage shares dealt by skill hits this round. The panel shows it negated, so a
	/// negative total reads as positive.
	/// </summary>
	private long skillTotalDamage;

	public bool isActionEnd;
	/// <summary>
	/// Last round number seen. InitData sets it to -1 so the first InitRound or PlayRound always
	/// resets the skill fields.
	/// </summary>
	private int roundNumber;

	public HeroBean thisHeroBean; //英雄数据
	public Vector3 thisStandPos; //第一个战斗点
	public Vector3 thisFightPos; //第二个战斗点

	/// <summary>
	/// Times into the current action at which the two smoke effects fire. 0 means there is no
	/// smoke, or it has already fired.
	/// </summary>
	private float showSmoke1Time;
	private float showSmoke2Time;

	private int skillShowId;

	private int killNum;

	/// <summary>
	/// Start time of the screen effect in a cast and its length. The skill shot fires once
	/// stateTimer passes their sum.
	/// </summary>
	private float skillEffectStartTime;
	private float skillEffectTime = 0.05f;
	private int skillEffectPlaying;
	private Transform transDamage;

	/// <summary>
	/// Remaining hit times for the current skill, in seconds from state start. The head entry is
	/// removed as each hit lands.
	/// </summary>
	private List<float> skillKeyTime = new List<float>();
	private float skillKeyNum;

	public PVPRoundInfo myRoundInfo;

	/// <summary>
	/// Multiplier applied to frame time in UpdateTimer, so it scales every state duration check.
	/// </summary>
	private float myTimeScale = 1f;

	/// <summary>
	/// Maps a buff ID to its playing effect. AddBuff creates it on first use, and ReleaseDictBuff
	/// sets it back to null.
	/// </summary>
	private Dictionary<int, EffectData> dictBuff;

	/// <summary>
	/// 初始化英雄。
	/// </summary>
	/// <param name="me">是否我放角色。</param>
	/// <param name="heroBean">英雄数据。</param>
	/// <param name="standPos">开始出生点。</param>
	/// <param name="fightPos">战斗中位置。</param>
	public void Init(bool me, HeroBean heroBean, Vector3 standPos, Vector3 fightPos)
	{
		this.thisHeroBean = heroBean;
		this.thisStandPos = standPos;
		this.thisFightPos = fightPos;

		heroTemp = StaticDataCenter.GetHeroTemplate(thisHeroBean.heroId);
		heroSkillTemp = HeroSkillTemplateVODataCenter.GetTemplateVO(thisHeroBean.heroId);

		// If a template is missing, setup stops before the object is activated or any asset is
		// loaded.
		if (heroTemp == null || heroSkillTemp == null) {
			Debug.LogError("PvpActorAI.Init Error: HeroTemplateVO or HeroSkillTemplateVO is null for ID=" + thisHeroBean.heroId);
			return;
		}

		this.isCampHero = me;
		this.gameObject.SetActive(true);
		// Camp heroes face +X and enemies face -X. Each starts RUN_TO_STAND_DISTANCE behind its
		// stand point: a stand point at x=0 puts a camp hero at x=-1000 and an enemy at x=1000.
		myTransform.rotation = Quaternion.LookRotation(isCampHero ? Vector3.right : Vector3.left);
		if (isCampHero) {
			myTransform.position = thisStandPos - new Vector3(RUN_TO_STAND_DISTANCE, 0f, 0f);
		} else {
			myTransform.position = thisStandPos + new Vector3(RUN_TO_STAND_DISTANCE, 0f, 0f);
		}

		this.Init();
	}

	/// <summary>
	/// 初始化。
	/// </summary>
	public void Init()
	{
		//初始化变量。
		curMp = 0;
		// HP starts at the hero's base value. InitRound and PlayHurt later replace it with round
		// figures.
		maxHp = curHp = thisHeroBean.baseHp;
		isActionEnd = false;

		//初始化数据。
		InitData(thisHeroBean.heroId);

		//初始化资源。
		if (heroTemp != null) {
			LoadActorAsset(heroTemp.model);
		}
	}

	/// <summary>
	/// 初始化数据。
	/// </summary>
	/// <param name="actorId">英雄ID。</param>
	protected override void InitData(int actorId)
	{
		// The base is passed 0 rather than actorId. The ID stored below comes from heroTemp
		// instead.
		base.InitData(0);

		// Each PVP attack slot above 0 maps to the effect of its show template; an empty slot
		// leaves that attack effect at 0. pvpShowTemp is left holding the last configured slot
		// until an action replaces it.
		if (heroSkillTemp.attackSkillPVP1 > 0) {
			pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(heroSkillTemp.attackSkillPVP1);
			attackEffect1 = pvpShowTemp.effectId;
		} else {
			attackEffect1 = 0;
		}
		if (heroSkillTemp.attackSkillPVP2 > 0) {
			pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(heroSkillTemp.attackSkillPVP2);
			attackEffect2 = pvpShowTemp.effectId;
		} else {
			attackEffect2 = 0;
		}
		if (heroSkillTemp.attackSkillPVP3 > 0) {
			pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(heroSkillTemp.attackSkillPVP3);
			attackEffect3 = pvpShowTemp.effectId;
		} else {
			attackEffect3 = 0;
		}
		killNum = 0;
		attackIndex = 0;

		skillId = 0;
		skillComboNum = 0;
		skillTotalDamage = 0;

		// -1 means no round has been seen yet, which forces a reset on the first round.
		roundNumber = -1;

		transDamage = myTransform; //伤害跳字挂接点

		actorInfoBackUp.myId = actorInfo.myId = heroTemp.heroID;
		actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = ACTOR_MOVE_SPEED;

		// actorHeight is the template height less 50, e.g. 250 becomes 200. EnterCastSkill passes
		// it to place the skill name.
		actorHeight = heroTemp.high - 50f;
		actorSize = heroTemp.colliderRadius;
	}

	/// <summary>
	/// 初始化需要的东西。
	/// </summary>
	protected override void InitAtt()
	{
		// Puts every transform in the model hierarchy on the Hero or Enemy layer, according to the
		// hero's side.
		Transform[] tranGos = gameObject.GetComponentsInChildren<Transform>();
		int layer = isCampHero ? LayerMask.NameToLayer("Hero") : LayerMask.NameToLayer("Enemy");
		for (int index = 0; index < tranGos.Length; index++) {
			tranGos[index].gameObject.layer = layer;
		}

		//创建阴影。
		CreateShadow(0);

		base.InitAtt();

		// Applied after base.InitAtt, so the shift adds to whatever offset the base leaves.
		damageTipOffset.y += PVP_BATTLE_TIP_OFFSET_Y;

		//初始化状态机。
		ChangeState(ActorStatus.Idle);
	}

	/// <summary>
	/// 预先加载所需的特效资源。
	/// </summary>
	/// <param name="showId">表现ID。</param>
	private void PreloadSkillEffect(int showId)
	{
		PvpShowTemplateVO temp = PvpShowTemplateVODataCenter.GetTemplateVO(showId, false);
		if (temp != null) {
			EffectController.PreloadEffect(this, temp.effectId);
		}
	}

	/// <summary>
	/// 初始化特效资源。
	/// </summary>
	protected override void InitEffect()
	{
		base.InitEffect();

		// Each configured slot's show template is looked up, and its effectId is passed on for
		// preloading.
		if (heroSkillTemp.attackSkillPVP1 != 0) {
			pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(heroSkillTemp.attackSkillPVP1);
			if (pvpShowTemp != null) {
				PreloadSkillEffect(pvpShowTemp.effectId);
			}
		}
		if (heroSkillTemp.attackSkillPVP2 != 0) {
			pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(heroSkillTemp.attackSkillPVP2);
			if (pvpShowTemp != null) {
				PreloadSkillEffect(pvpShowTemp.effectId);
			}
		}
		if (heroSkillTemp.attackSkillPVP3 != 0) {
			pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(heroSkillTemp.attackSkillPVP3);
			if (pvpShowTemp != null) {
				PreloadSkillEffect(pvpShowTemp.effectId);
			}
		}

		// The attack effects resolved in InitData are also preloaded directly, including a 0 for
		// each empty slot.
		EffectController.PreloadEffect(this, attackEffect1);
		EffectController.PreloadEffect(this, attackEffect2);
		EffectController.PreloadEffect(this, attackEffect3);
	}

	/// <summary>
	/// 开始出生。
	/// </summary>
	public override void StartBorn()
	{
		//进入出生状态。
		this.ChangeState(ActorStatus.Born);
	}

	/// <summary>
	/// 开始战斗，通知本模块开始行动了。
	/// </summary>
	public override void StartBattle()
	{
		//进入跑动状态。
		this.ChangeState(ActorStatus.Move);
	}

	/// <summary>
	/// 逻辑更新。
	/// </summary>
	protected override void Update()
	{
		if (canUpdate) {
			UpdateTimer();
			UpdateState();
		}
	}

	/// <summary>
	/// 时间更新。
	/// </summary>
	protected override void UpdateTimer()
	{
		// myTimeScale scales elapsed time, so every stateTimer check in this class speeds up or
		// slows down with it.
		this.stateTimer += Time.deltaTime * myTimeScale;
	}

	/// <summary>
	/// 胜利或失败。
	/// </summary>
	/// <param name="isWin">【true】胜利，【false】失败。</param>
	public override void WinLose(bool isWin)
	{
		// A winner goes to Win. A loser already in Die moves on to Lose; any other loser is sent
		// to Die first.
		if (isWin) {
			ChangeState(ActorStatus.Win);
		} else if (curState == ActorStatus.Die) {
			ChangeState(ActorStatus.Lose);
		} else {
			ChangeState(ActorStatus.Die);
		}
	}

	/// <summary>
	/// 进入出生。
	/// </summary>
	protected override void EnterBorn()
	{
		isActionEnd = false;

		//播放跑步动画。
		actorAnim.PlayAni(AniType.PaoBu01, ANIM_ATTACK_SPEED);
	}

	/// <summary>
	/// 更新出生。
	/// </summary>
	protected override void UpdateBorn()
	{
		// MoveTo reports arrival; until then the hero keeps turning toward its stand point. On
		// arrival it idles and tells the manager its entrance is over.
		if (MoveTo(thisStandPos)) {
			ChangeState(ActorStatus.AttackIdle);
			isActionEnd = true;
			LevelManagerPVP.instance.HeroBornOver();
		} else {
			LookTo(thisStandPos);
		}
	}

	/// <summary>
	/// 进入移动。
	/// </summary>
	protected override void EnterMove()
	{
		//播放跑步动画。
		actorAnim.PlayAni(AniType.PaoBu01, ANIM_ATTACK_SPEED);
	}

	/// <summary>
	/// 更新移动。
	/// </summary>
	protected override void UpdateMove()
	{
		// After arriving, the hero must also finish turning toward the enemy's fight point before
		// it idles and calls StartFight.
		if (MoveTo(thisFightPos)) {
			if (LookTo(enemyActorAI.thisFightPos)) {
				ChangeState(ActorStatus.AttackIdle);
				isActionEnd = true;
				LevelManagerPVP.instance.StartFight();
			}
		} else {
			LookTo(thisFightPos);
		}
	}

	/// <summary>
	/// 进入胜利。
	/// </summary>
	protected override void EnterWin()
	{
		// killNum grows by one for each Win entered and is shown as this side's kill streak.
		killNum++;
		LevelManagerPVP.pvpPanel.SetHeroKillCombo(isCampHero, killNum);

		//播放待机动画。
		actorAnim.PlayAni(AniType.ZhanDouDaiJi01, ANIM_ATTACK_SPEED);
	}

	/// <summary>
	/// 是否是失败状态。
	/// </summary>
	/// <returns></returns>
	public bool InLoseState()
	{
		return curState == ActorStatus.Lose;
	}

	/// <summary>
	/// 进入失败。
	/// </summary>
	protected override void EnterLose()
	{
		isActionEnd = false;

		LevelManagerPVP.pvpPanel.SetHeroKillCombo(isCampHero, 0);

		//播放复活特效。
		ActorAIBase target = this;
		// The effect is put on the same layer as the hero's model.
		EffectData effectData = EffectController.PlayEffect(36, target, EffectPlayType.RELEASE);
		if (effectData != null) {
			if (isCampHero) {
				effectData.gameObject.layer = LayerMask.NameToLayer("Hero");
			} else {
				effectData.gameObject.layer = LayerMask.NameToLayer("Enemy");
			}
		}

		// The timer runs for this long before UpdateLose moves on.
		stateDuration = FUHUO_EFFECT_WAIT_TIME;
	}

	/// <summary>
	/// 更新失败。
	/// </summary>
	protected override void UpdateLose()
	{
		// Strictly greater than the wait, after which this side's loss is reported through
		// NextBattle.
		if (stateTimer > stateDuration) {
			isActionEnd = true;
			ChangeState(ActorStatus.LoseIdle);

			LevelManagerPVP.instance.NextBattle(isCampHero);
		}
	}

	/// <summary>
	/// 进入休闲。
	/// </summary>
	protected override void EnterLoseIdle()
	{

	}

	/// <summary>
	/// 进入待机。
	/// </summary>
	protected override void EnterIdle()
	{
		//播放待机动画。
		actorAnim.PlayAni(AniType.ZhanDouDaiJi01, ANIM_ATTACK_SPEED);
	}

	/// <summary>
	/// 进入受击。
	/// </summary>
	protected override void EnterBeHurt()
	{
		isActionEnd = false;

		// PlayAni returns the clip length, which becomes the state's duration.
		stateDuration = actorAnim.PlayAni(AniType.BeiJi01, ANIM_HURT_SPEED);
	}

	/// <summary>
	/// 更新受击。
	/// </summary>
	protected override void UpdateBeHurt()
	{
		// When the hit clip ends, the victim closes the round itself by idling and calling
		// NextRound.
		if (stateTimer >= stateDuration) {
			ChangeState(ActorStatus.AttackIdle);
			isActionEnd = true;
			LevelManagerPVP.instance.NextRound();
		}
	}

	/// <summary>
	/// 进入攻击待机。
	/// </summary>
	protected override void EnterAttackIdle()
	{
		//播放待机动画。
		actorAnim.PlayAni(AniType.ZhanDouDaiJi01, ANIM_ATTACK_SPEED);
	}

	/// <summary>
	/// 进入死亡。
	/// </summary>
	protected override void EnterDie()
	{
		isActionEnd = false;

		stateDuration = actorAnim.PlayAni(AniType.SiWang01, ANIM_DIE_SPEED);
	}

	/// <summary>
	/// 更新死亡。
	/// </summary>
	protected override void UpdateDie()
	{
		if (stateTimer >= stateDuration) {
			// A pending self-reborn buff turns one death into Reborn. Otherwise the hero stays
			// dead and the round ends.
			if (isReborn) {
				isReborn = false;
				ChangeState(ActorStatus.Reborn);
			} else {
				isActionEnd = true;
				LevelManagerPVP.instance.NextRound();
			}
		}
	}

	/// <summary>
	/// 进入死亡重生。
	/// </summary>
	protected override void EnterReborn()
	{
		//播放再生特效。
		ActorAIBase target = this;
		EffectController.PlayEffect(6, target, EffectPlayType.RELEASE);

		// Reborn lasts a fixed second before the hero idles and the round ends.
		stateDuration = 1f;
	}

	/// <summary>
	/// 更新死亡重生。
	/// </summary>
	protected override void UpdateReborn()
	{
		if (stateTimer >= stateDuration) {
			ChangeState(ActorStatus.AttackIdle);
			isActionEnd = true;
			LevelManagerPVP.instance.NextRound();
		}
	}

	/// <summary>
	/// 进入攻击。
	/// </summary>
	protected override void EnterAttack()
	{
		isActionEnd = false;

		//得到攻击动作类型。
		if (attackIndex == 0) {
			skillAnimType = AniType.GongJi01_PVP;
			skillShowId = heroSkillTemp.attackSkillPVP1;
			if (heroSkillTemp.attackSkillPVP2 > 0) {
				attackIndex = 1;
			}
		} else if (attackIndex == 1) {
			skillAnimType = AniType.GongJi02_PVP;
			skillShowId = heroSkillTemp.attackSkillPVP2;
			if (heroSkillTemp.attackSkillPVP3 > 0) {
				attackIndex = 2;
			} else {
				attackIndex = 0;
			}
		} else {
			skillAnimType = AniType.GongJi03_PVP;
			skillShowId = heroSkillTemp.attackSkillPVP3;
			attackIndex = 0;
		}

		stateDuration = actorAnim.PlayAni(skillAnimType, ANIM_ATTACK_SPEED);

		pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(skillShowId);
		if (pvpShowTemp != null) {
			// Frame numbers become seconds and are divided by the attack speed. keyFrame is text,
			// parsed as a single integer for attacks. A keyframe later than the clip is clamped to
			// the clip's end, so the hit still lands.
			showSmoke1Time = StaticDataCenter.GetFrameTime(pvpShowTemp.smokeFrame1) / ANIM_ATTACK_SPEED;
			showSmoke2Time = StaticDataCenter.GetFrameTime(pvpShowTemp.smokeFrame2) / ANIM_ATTACK_SPEED;
			attackKeyframeTime = StaticDataCenter.GetFrameTime(int.Parse(pvpShowTemp.keyFrame)) / ANIM_ATTACK_SPEED;
			if (attackKeyframeTime > stateDuration) {
				attackKeyframeTime = stateDuration;
			}
			attackEffects = pvpShowTemp.effectId;
			if (attackEffects > 0) {
				EffectController.PlayEffect(attackEffects, this, EffectPlayType.RELEASE);
			}
		} else {
			showSmoke1Time = showSmoke2Time = 0f;
			// With no show template the hit lands halfway through the clip; a 1.2 s clip hits at
			// 0.6 s.
			attackKeyframeTime = stateDuration * 0.5f;
			attackEffects = HIT_DEFAULT_EFFECT;
		}

		// Cleared so that UpdateAttack applies the hit exactly once, at the keyframe.
		attackCasted = false;
	}

	/// <summary>
	/// 更新攻击。
	/// </summary>
	protected override void UpdateAttack()
	{
		UpdateSmokeEffect();

		// The hit is applied once, when the timer reaches the keyframe. Buffs are checked before
		// any damage is shown.
		if (!attackCasted && stateTimer >= attackKeyframeTime) {

			LevelManagerPVP.instance.CheckAddBuff(myRoundInfo);

			attackCasted = true;
			AudioMgr.PlaySound(heroSkillTemp.gongji);
			if (attackEffects > 0) {
				attackBullet = EffectController.PlayEffect(attackEffects, this, EffectPlayType.FLIGHT);
				if (attackBullet != null) {
					// If ShootBulletPVP returns null, damage is shown at once and the method
					// returns. Otherwise attackBullet stays set, the check below is skipped, and
					// this method leaves the round open.
					if (attackBullet.ShootBulletPVP(this, enemyActorAI) == null) {
						ShowAttackDamage(attackEffects);
						return;
					}
				} else {
					EffectController.PlayEffectPlace(attackEffects, enemyActorAI.myTransform.position, Quaternion.identity);


				}
			}

			// Reached when no bullet was made: attackEffects is 0, or no flight effect played and
			// the effect was placed at the enemy instead. Damage then lands immediately.
			if (attackBullet == null) //如果发射类型是命中直接爆炸的话。
			{
				ShowAttackDamage(attackEffects);
			}
		} else if (stateTimer >= stateDuration) //表现时间到了。
		{
			ChangeState(ActorStatus.AttackIdle);
		}
	}

	/// <summary>
	/// Applies all stored round deltas in one go. Its own share is applied with type 0, and only
	/// when non-zero. The enemy's share is always applied with roundType. Then the action ends and
	/// the manager is asked for the next round.
	/// </summary>
	public void ShowAttackDamage(int effectId)
	{
		if (roundMyDamage != 0 || roundMyCure != 0) {
			PlayHurt(0, roundMyDamage, roundMyCure, effectId, true);
		}
		RefreshHeroInfo();

		enemyActorAI.PlayHurt(roundType, roundEnemyDamage, roundEnemyCure, effectId, true);
		enemyActorAI.RefreshHeroInfo();

		attackBullet = null;
		isActionEnd = true;
		LevelManagerPVP.instance.NextRound();
	}

	/// <summary>
	/// 更新创建烟雾特效。
	/// </summary>
	public void UpdateSmokeEffect()
	{
		// Each smoke fires once, when the timer passes its time, and its time is then zeroed. Both
		// times are 0 when pvpShowTemp is null.
		if (showSmoke1Time > 0f && stateTimer >= showSmoke1Time) {
			showSmoke1Time = 0f;
			EffectController.PlayEffect(pvpShowTemp.smokeEffectId1, this, EffectPlayType.RELEASE);
		}
		if (showSmoke2Time > 0f && stateTimer >= showSmoke2Time) {
			showSmoke2Time = 0f;
			EffectController.PlayEffect(pvpShowTemp.smokeEffectId2, this, EffectPlayType.RELEASE);
		}
	}

	/// <summary>
	/// 退出攻击。
	/// </summary>
	protected override void QuitAttack()
	{

	}

	/// <summary>
	/// 进入施放技能。
	/// </summary>
	protected override void EnterCastSkill()
	{
		isActionEnd = false;

		// Skill type 1 plays the first skill clip; any other type plays the second.
		if (skillTemp.skillType == 1) { //大招
			skillAnimType = AniType.JiNeng01_PVP;
		} else {
			skillAnimType = AniType.JiNeng02_PVP;
		}
		skillShowId = skillId;

		stateDuration = actorAnim.PlayAni(skillAnimType, ANIM_ATTACK_SPEED);

		skillKeyTime.Clear();

		pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(skillShowId);
		if (pvpShowTemp != null) {
			attackEffects = pvpShowTemp.effectId;
			// blackFrame gives the length of the screen effect phase and zhuangbilityFrame gives
			// its start, both converted from frames to seconds.
			skillEffectTime = StaticDataCenter.GetFrameTime(pvpShowTemp.blackFrame);
			skillEffectStartTime = StaticDataCenter.GetFrameTime(pvpShowTemp.zhuangbilityFrame);

			AudioMgr.PlaySound(pvpShowTemp.soundID);

			showSmoke1Time = StaticDataCenter.GetFrameTime(pvpShowTemp.smokeFrame1);
			showSmoke2Time = StaticDataCenter.GetFrameTime(pvpShowTemp.smokeFrame2);

			// keyFrame holds comma-separated frame numbers, one per hit, and empty pieces are
			// skipped. "10,20," gives two hit times.
			string[] keyFrames = pvpShowTemp.keyFrame.Split(',');
			skillKeyNum = keyFrames.Length;
			for (int index = 0; index < skillKeyNum; index++) {
				if (keyFrames[index] != string.Empty) {
					float keyTime = StaticDataCenter.GetFrameTime(int.Parse(keyFrames[index]));
					skillKeyTime.Add(keyTime);
				}
			}

			EffectController.PlayEffect(attackEffects, this, EffectPlayType.RELEASE);
		} else {
			showSmoke1Time = showSmoke2Time = 0f;
			attackEffects = HIT_DEFAULT_EFFECT;
			skillEffectTime = 0;
			skillEffectStartTime = 0;
			// With no template, a single hit lands halfway through the clip and there is no screen
			// effect phase.
			skillKeyTime.Add(stateDuration * 0.5f);
		}

		if (LevelManagerPVP.pvpPanel != null) {
			LevelManagerPVP.pvpPanel.ShowSkillName(myTransform, StormLocalization.Get(skillTemp.nameId), actorHeight);
		}

		// The cast always starts in PREACTION; UpdateCastSkill moves it on from there.
		skillEffectPlaying = EFFECT_PLAYING_PREACTION;
	}

	/// <summary>
	/// 更新施放技能。
	/// </summary>
	protected override void UpdateCastSkill()
	{
		UpdateSmokeEffect();

		// At the start time a release effect plays at the hero's position, and the screen effect
		// is turned on with this hero.
		if (skillEffectPlaying == EFFECT_PLAYING_PREACTION && stateTimer >= skillEffectStartTime) {
			EffectController.PlayEffectRelease(50003, myTransform.position);

			LevelManagerPVP.instance.CastSkillScreenEffects(true, this);
			skillEffectPlaying = EFFECT_PLAYING_BLACK;
		}
		//发射技能特效
		if (skillEffectPlaying == EFFECT_PLAYING_BLACK && stateTimer > skillEffectTime + skillEffectStartTime) {
			LevelManagerPVP.instance.CastSkillScreenEffects(false, null);
			EffectController.PlayEffect(attackEffects, this, EffectPlayType.FLIGHT);
			skillEffectPlaying = EFFECT_PLAYING_ATTACK;
			EffectController.PlayEffectPlace(attackEffects, enemyActorAI.myTransform.position, Quaternion.identity);


		}
		//伤害榴弹
		if (skillEffectPlaying == EFFECT_PLAYING_ATTACK) {
			if (skillKeyTime.Count > 0) {
				if (stateTimer > skillKeyTime[0]) {
					bool isLast = skillKeyTime.Count == 1;
					// Each hit takes an even share of what is left, with integer division. -1000
					// damage over 3 hits gives -333, then -667/2 = -333, then -334, so the last
					// hit takes the remainder.
					long damage = roundEnemyDamage / skillKeyTime.Count;
					roundEnemyDamage -= damage;
					skillTotalDamage += damage;
					long cure = roundEnemyCure / skillKeyTime.Count;
					roundEnemyCure -= cure;
					// The enemy plays its hit reaction on every hit, but PlayHurt checks for death
					// only on the last one.
					enemyActorAI.PlayHurt(roundType, damage, cure, attackEffects, isLast, true);
					enemyActorAI.RefreshHeroInfo();

					// This hero's own share is split the same way, but only while some of it
					// remains.
					if (roundMyDamage != 0 || roundMyCure != 0) {
						damage = roundMyDamage / skillKeyTime.Count;
						roundMyDamage -= damage;
						cure = roundMyCure / skillKeyTime.Count;
						roundMyCure -= cure;
						PlayHurt(0, damage, cure, attackEffects, isLast);
						RefreshHeroInfo();
					}

					//摇晃镜头。
					if (pvpShowTemp != null) {
						CameraMoveEffect.ShakeCamera(pvpShowTemp);

						//播放表现音效
						if (pvpShowTemp.hitSoundID != 0) {
							AudioMgr.PlaySound(pvpShowTemp.hitSoundID);
						}
					}

					skillComboNum++;

					skillKeyTime.RemoveAt(0);
				}
			} else {
				// Once every hit has landed, buffs are checked and the phase moves to OVER. The
				// total skill damage is shown only when the manager reports this is the last skill
				// round.
				LevelManagerPVP.instance.CheckAddBuff(myRoundInfo);
				skillEffectPlaying = EFFECT_PLAYING_OVER;
				if (LevelManagerPVP.instance.IsLastSkillRound()) {
					LevelManagerPVP.pvpPanel.ShowSkillDamage(-skillTotalDamage);
				}
			}
		}

		// The cast ends only when the hits are done and the clip has also finished.
		if (skillEffectPlaying == EFFECT_PLAYING_OVER && stateTimer >= stateDuration) {
			ChangeState(ActorStatus.AttackIdle);
			isActionEnd = true;
			LevelManagerPVP.instance.NextRound();
		}
	}

	/// <summary>
	/// 退出施放技能。
	/// </summary>
	protected override void QuitCastSkill()
	{
		// Turns the screen effect off on leaving, so a cast that is cut short does not leave it
		// on.
		LevelManagerPVP.instance.CastSkillScreenEffects(false, null);
	}

	/// <summary>
	/// 停止动作。
	/// </summary>
	public void StopMyAction()
	{
		//暂停动画。
		actorAnim.PauseAnimation();
	}

	/// <summary>
	/// 继续动作。
	/// </summary>
	public void ContinueMyActoin()
	{
		//继续动画。
		actorAnim.ResumeAnimation();
	}

	/// <summary>
	/// 更新英雄属性。
	/// </summary>
	public void RefreshHeroInfo()
	{
		LevelManagerPVP.pvpPanel.SetHeroInfo(isCampHero, curHp, maxHp, curMp);
	}

	/// <summary>
	/// 结束本回合的时候，清除技能相关参数。
	/// </summary>
	public void StopRound()
	{
		skillId = 0;
		skillTotalDamage = 0;
		skillComboNum = 0;
	}

	/// <summary>
	/// 根据回合信息初始化血量怒气值。
	/// </summary>
	/// <param name="roundInfo">回合信息。</param>
	public void InitRound(PVPRoundInfo roundInfo, bool isBattle)
	{
		myRoundInfo = roundInfo;

		// Skill fields are reset only when the round number changes, or on the first round.
		if (roundNumber != roundInfo.round || roundNumber == -1) {
			roundNumber = roundInfo.round;
			StopRound();
		}

		// Both heroes' HP and max HP are set straight from the round. Rage is taken from the round
		// only when isBattle is true and is 0 otherwise.
		curHp = roundInfo.myCurehp;
		maxHp = roundInfo.mymaxhp;
		if (isBattle) {
			curMp = roundInfo.mymp;
		} else {
			curMp = 0;
		}
		RefreshHeroInfo();

		// Writes straight into the opponent's private fields, which is allowed because both are
		// the same class.
		enemyActorAI.curHp = roundInfo.enemyCurehp;
		enemyActorAI.maxHp = roundInfo.enemymaxhp;
		if (isBattle) {
			enemyActorAI.curMp = roundInfo.enemymp;
		} else {
			enemyActorAI.curMp = 0;
		}
		enemyActorAI.RefreshHeroInfo();

		//技能BUFF初始化。
		if (isBattle) {
			LevelManagerPVP.instance.CheckAddBuff(myRoundInfo);
		}
	}

	/// <summary>
	/// 设置怒气值。
	/// </summary>
	/// <param name="mp">怒气值。</param>
	public void InitRoundMp(byte mp)
	{
		this.curMp = mp;
		RefreshHeroInfo();
	}

	/// <summary>
	/// 播放一个回合。
	/// </summary>
	/// <param name="roundInfo">回合信息。</param>
	/// <returns>【true】播放技能，【false】不播放技能。</returns>
	public bool PlayRound(PVPRoundInfo roundInfo)
	{
		myRoundInfo = roundInfo;

		if (roundNumber != roundInfo.round || roundNumber == -1) {
			roundNumber = roundInfo.round;
			StopRound();
		}

		// Only max HP and rage are taken from the round here. Current HP changes only through
		// PlayHurt.
		roundType = roundInfo.attackType;
		maxHp = roundInfo.mymaxhp;
		curMp = roundInfo.mymp;
		enemyActorAI.curMp = roundInfo.enemymp;

		// A bit 16 round is applied at once with no action: this hero's side as type 0, the
		// enemy's side with roundType. Then NextRound is called and false is returned.
		if ((roundType & 16) != 0) {
			if (roundInfo.myDamagehp != 0 || roundInfo.myCurehp != 0) {
				PlayHurt(0, roundInfo.myDamagehp, roundInfo.myCurehp, 0);
			}
			RefreshHeroInfo();

			if (roundInfo.enemyDamagehp != 0 || roundInfo.enemyCurehp != 0) {
				enemyActorAI.PlayHurt(roundType, roundInfo.enemyDamagehp, roundInfo.enemyCurehp, 0);
			}
			enemyActorAI.RefreshHeroInfo();
			LevelManagerPVP.instance.CheckAddBuff(myRoundInfo);
			LevelManagerPVP.instance.NextRound();
		} else {
			// Stored so the Attack or CastSkill state can release the figures at its hit times.
			roundMyDamage = roundInfo.myDamagehp;
			roundMyCure = roundInfo.myCurehp;
			roundEnemyDamage = roundInfo.enemyDamagehp;
			roundEnemyCure = roundInfo.enemyCurehp;

			// Bit 1 requests a skill. A skill ID with no template falls through to a normal
			// attack.
			if ((roundType & 1) != 0) {
				skillId = roundInfo.skillId;
				skillTemp = SkillTemplateVODataCenter.GetTemplateVO(skillId);

				if (skillTemp != null) {
					ChangeState(ActorStatus.CastSkill);
					RefreshHeroInfo();
					return true;
				}
			}

			ChangeState(ActorStatus.Attack);

			return true;
		}

		return false;
	}

	/// <summary>
	/// 播放受击效果。
	/// </summary>
	/// <param name="type">伤害类型。</param>
	/// <param name="damage">伤害值。</param>
	/// <param name="effectId">播放特效。</param>
	/// <param name="lastHit">是否最终一击。</param>
	/// <param name="hurtHit">是否触发受击动作。</param>
	public void PlayHurt(int type, long damage, long cure, int effectId, bool lastHit = true, bool hurtHit = false)
	{
		// Damage and cure are both added, then HP is clamped to 0..maxHp. HP 500 with damage -700
		// and cure 100 gives -100, which is clamped to 0.
		curHp += damage + cure;
		if (curHp < 0) {
			curHp = 0;
		} else if (curHp > maxHp) {
			curHp = maxHp;
		}

		// Bit 4 adds a dodge tip, whatever the amounts.
		if ((type & 4) != 0) {
			BattleTipsMgr.instance.ShowDodge(transDamage.position + damageTipOffset);
		}

		//显示治疗信息。
		if (cure != 0) {
			BattleTipsMgr.instance.ShowCure(transDamage.position + damageTipOffset, cure);
			PlayHealEffect(effectId);
		}

		//显示伤害信息。
		if (damage != 0) {
			// Tips are chosen in order: bit 2 shows crit, then bit 8 parry, then bit 1 or 16 skill
			// damage, otherwise plain damage. Type 3 (bits 1 and 2) shows a crit.
			if ((type & 2) != 0) {
				BattleTipsMgr.instance.ShowCrit(transDamage.position + damageTipOffset, damage);
			} else if ((type & 8) != 0) {
				BattleTipsMgr.instance.ShowParry(transDamage.position + damageTipOffset, damage);
			} else if ((type & 1) != 0 || (type & 16) != 0) {
				BattleTipsMgr.instance.ShowDamageSkill(transDamage.position + damageTipOffset, damage);
			} else {
				BattleTipsMgr.instance.ShowDamage(transDamage.position + damageTipOffset, damage);
			}

			//播放受击动作。
			if (lastHit && curHp == 0) {
				ChangeState(ActorStatus.Die);
			} else if (hurtHit) {
				ChangeState(ActorStatus.BeHurt);
			}

			//播放受击特效。
			PlayHitEffect(effectId);
		}
	}

	/// <summary>
	/// 清除所有上下文。
	/// </summary>
	public override void Clear()
	{
		// Releases every buff effect and drops the link to the opponent after the base clears.
		base.Clear();
		ReleaseDictBuff();
		enemyActorAI = null;
	}

	/// <summary>
	/// 添加BUFF效果。
	/// </summary>
	/// <param name="buffId">BUFFID。</param>
	public void AddBuff(int buffId)
	{
		if (dictBuff == null) {
			dictBuff = new Dictionary<int, EffectData>();
		}

		// A buff ID already held is ignored, so the same buff never plays twice.
		if (dictBuff.ContainsKey(buffId)) {
			//已经存在这个BUFF，则跳过。
			return;
		}

		// Only buffs that have a template and a show effect are handled. isReborn is set before
		// the effect plays, so if the effect fails the flag stays set, the buff is not stored, and
		// a later AddBuff can try again.
		SkillBuffTemplateVO buffTemp = SkillBuffTemplateVODataCenter.GetTemplateVO(buffId);
		if (buffTemp != null && buffTemp.showId != 0) {
			if (buffTemp.type == (int)BuffType.SELF_REBORN) {
				isReborn = true;
			}
			EffectData buffEffect = EffectController.PlayEffect(buffTemp.showId, this, EffectPlayType.RELEASE);
			if (buffEffect != null) {
				dictBuff.Add(buffId, buffEffect);
			}
		}
	}

	/// <summary>
	/// 移除BUFF效果。
	/// </summary>
	/// <param name="buffId">BUFFID。</param>
	public void RemoveBuff(int buffId)
	{
		if (dictBuff == null) {
			Debug.LogError("dictBuff is null in RemoveBuff.");
			return;
		}
		// Unknown IDs are ignored. A known one has its effect released before the entry is
		// removed.
		if (dictBuff.ContainsKey(buffId)) {
			dictBuff[buffId].Release();
			dictBuff.Remove(buffId);
		}
	}

	/// <summary>
	/// 释放所有BUFF效果。
	/// </summary>
	public void ReleaseDictBuff()
	{
		if (dictBuff != null) {
			// Releases each effect and then drops the dictionary, so the next AddBuff creates a
			// fresh one.
			foreach (KeyValuePair<int, EffectData> kvp in dictBuff) {
				kvp.Value.Release();
			}
			dictBuff.Clear();
			dictBuff = null;
		}
	}
}
