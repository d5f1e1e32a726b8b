/*
 * Drives a pet in the duel. It is placed at its stand point but kept hidden until StartBorn shows
 * it and plays its birth clip. A skill clip follows, during which it asks LevelManagerPVP once to
 * apply the pet buff, then reports PetBornOver and idles. Timing compares stateTimer, advanced by
 * unscaled frame time, against durations from PlayAni or the pet template.
 */
using FengBao_StaticData;
using UnityEngine;
using FengBao;

/// <summary>
/// 跨服对战宠物。
/// </summary>
public class PvpPetAI : ActorAIBase
{
	public const float RUN_TO_STAND_DISTANCE = 1000f;
	public const float ACTOR_MOVE_SPEED = 800f;

	public PetTemplateVO petTemp;
	public RolePet thisRolePet;
	public Vector3 thisStandPos;

	public SkillBuffTemplateVO buffTemp;
	private float buffTime;

	/// <summary>
	/// 初始化宠物。
	/// </summary>
	/// <param name="me">是否我方。</param>
	/// <param name="rolePet">宠物数据。</param>
	/// <param name="standPos">开始出生点。</param>
	public void Init(bool me, RolePet rolePet, Vector3 standPos)
	{
		this.thisRolePet = rolePet;
		this.thisStandPos = standPos;

		petTemp = PetTemplateVODataCenter.GetTemplateVO(thisRolePet.petId);

		if (petTemp == null) {
			Debug.LogError("PvpPetAI.Init Error: PetTemplateVO is null for ID=" + thisRolePet.petId);
			return;
		}

		// The buff template is found through the pet's technicalSkill. Here it is used only to
		// preload its start and end effects.
		buffTemp = SkillBuffTemplateVODataCenter.GetTemplateVO(petTemp.technicalSkill, false);

		isCampHero = me;
		this.gameObject.SetActive(true);
		myTransform.rotation = Quaternion.LookRotation(isCampHero ? Vector3.right : Vector3.left);
		// Unlike the hero, the pet does not run in; it is placed directly at its stand point.
		myTransform.position = thisStandPos;

		this.Init();
	}

	/// <summary>
	/// 初始化。
	/// </summary>
	public void Init()
	{
		//初始化数据。
		InitData(thisRolePet.petId);

		//初始化资源。
		if (petTemp != null) {
			LoadActorAsset(petTemp.model);
		}
	}

	/// <summary>
	/// 初始化数据。
	/// </summary>
	/// <param name="actorId">宠物ID。</param>
	protected override void InitData(int actorId)
	{
		base.InitData(0);

		// Stores the pet ID it is given, while the base receives 0. Height and size are fixed
		// values, not read from the template.
		actorInfoBackUp.myId = actorInfo.myId = actorId;
		actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = ACTOR_MOVE_SPEED;

		actorHeight = 200f;
		actorSize = 100f;
	}

	/// <summary>
	/// 初始化需要的东西。
	/// </summary>
	protected override void InitAtt()
	{
		Transform[] tranGos = gameObject.GetComponentsInChildren<Transform>();
		int layer = isCampHero ? LayerMask.NameToLayer("Hero") : LayerMask.NameToLayer("Enemy");
		for (int index = 0; index < tranGos.Length; index++) {
			tranGos[index].gameObject.layer = layer;
		}

		//创建阴影。
		CreateShadow(0);

		// Hidden after setup; StartBorn activates it again.
		this.gameObject.SetActive(false);

		base.InitAtt();
	}

	/// <summary>
	/// 初始化特效资源。
	/// </summary>
	protected override void InitEffect()
	{
		base.InitEffect();

		if (buffTemp != null) {
			EffectController.PreloadEffect(this, buffTemp.showId);
			EffectController.PreloadEffect(this, buffTemp.showEndId);
		}
	}

	/// <summary>
	/// 开始出生。
	/// </summary>
	public override void StartBorn()
	{
		this.gameObject.SetActive(true);

		//进入出生状态。
		this.ChangeState(ActorStatus.Born);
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
		// Frame time is not scaled here, unlike the hero's timer.
		this.stateTimer += Time.deltaTime;
	}

	/// <summary>
	/// 胜利或失败。
	/// </summary>
	/// <param name="isWin">【true】胜利，【false】失败。</param>
	public override void WinLose(bool isWin)
	{
		// A losing pet goes straight to Lose, with no death clip.
		if (isWin) {
			ChangeState(ActorStatus.Win);
		} else {
			ChangeState(ActorStatus.Lose);
		}
	}

	/// <summary>
	/// 进入出生。
	/// </summary>
	protected override void EnterBorn()
	{
		//播放出生动画。
		stateDuration = actorAnim.PlayAni(AniType.ChuSheng01, 1f);
	}

	/// <summary>
	/// 更新出生。
	/// </summary>
	protected override void UpdateBorn()
	{
		if (stateTimer >= stateDuration) {
			ChangeState(ActorStatus.CastSkill);
		}
	}

	/// <summary>
	/// 进入施放技能。
	/// </summary>
	protected override void EnterCastSkill()
	{
		stateDuration = actorAnim.PlayAni(AniType.JiNeng02, 1f);
		EffectController.PlayEffect(petTemp.effectId, this, EffectPlayType.RELEASE);

		// Seconds into the cast at which the pet buff is applied.
		buffTime = StaticDataCenter.GetTime(petTemp.buffTime);
	}

	/// <summary>
	/// 更新施放技能。
	/// </summary>
	protected override void UpdateCastSkill()
	{
		// Nothing happens until buffTime is reached. The buff then fires once and buffTime is
		// zeroed so it cannot repeat; a buffTime of 0 skips PetBuff entirely. The cast ends only
		// once both buffTime and the clip length have passed.
		if (stateTimer >= buffTime) {
			if (buffTime > 0f) {
				buffTime = 0f;
				LevelManagerPVP.instance.PetBuff(isCampHero);
			}
			if (stateTimer >= stateDuration) {
				ChangeState(ActorStatus.Idle);
				LevelManagerPVP.instance.PetBornOver();
			}
		}
	}

	/// <summary>
	/// 进入待机。
	/// </summary>
	protected override void EnterIdle()
	{
		//播放待机动画。
		actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1f);
	}

	/// <summary>
	/// 进入胜利。
	/// </summary>
	protected override void EnterWin()
	{
		//播放待机动画。
		actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1f);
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
		// Lose lasts one second, measured strictly, before the pet returns to Idle.
		stateDuration = 1f;
	}

	/// <summary>
	/// 更新失败。
	/// </summary>
	protected override void UpdateLose()
	{
		if (stateTimer > stateDuration) {
			ChangeState(ActorStatus.Idle);
		}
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
}
