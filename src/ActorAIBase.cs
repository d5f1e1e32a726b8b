/*
 * Drives one battle actor in a Unity scene: it loads the actor's model and effects, runs a
 * per-frame state machine, picks and locks attack targets, and settles damage, healing and status
 * effects on the actor. While canUpdate is set, Update runs the timers, the current state's
 * handler, skills, buffs and any pending turn. ChangeState runs the old state's Quit hook, resets
 * stateTimer, then runs the new state's Enter hook, and most hooks are empty virtuals. Targeting
 * is two-sided: SetAttackTarget and RemoveAttackTarget keep this actor's attackTarget in step with
 * the target's attackerList and tauntCount. CalculateAttackDamage, CalculateSkillDamage and
 * CalculateBuffDamage all end in Hurt, which lowers HP, enters Die at zero and refreshes HP bars
 * before reports and passive triggers run. LoadActorAsset's reuse, no-bundle and loaded paths end
 * in InitAtt, which sets isInited and, unless a skill screen effect is playing, canUpdate.
 */
using System.Collections.Generic;
using UnityEngine;
using FengBao;

public class ActorAIBase : MonoBehaviour
{
    public const float HURT_FLASH_DURATION = 0.06f;
    /// <summary>
    /// Extra unit added to the alert and attack range checks, so an actor standing exactly at range
    /// plus collider radius still counts as inside.
    /// </summary>
    public const int DISTANCE_TOLERANT = 1;
    /// <summary>
    /// Extra range allowed when UpdateAttack re-checks the target at the attack keyframe. It is far
    /// larger than ASSAULT_MORE_RANGE, so a target that steps back during the swing still gets hit.
    /// </summary>
    public const int ATTACK_MORE_RANGE = 1000;
    /// <summary>
    /// Default extra range in CheckTargetAvailable, which LookingForEnemy uses to decide whether
    /// the current target is still worth keeping.
    /// </summary>
    public const int ASSAULT_MORE_RANGE = 20;
    /// <summary>
    /// Radius of the random wander points picked while in the Confusion state.
    /// </summary>
    public const float CONFUSION_DISTANCE = 60f;
    public const float FALLDOWN_SPEED = 500f;

    /// <summary>
    /// Values of targetType, read by CheckCanAttackType: none, melee only, ranged only, both.
    /// TargetNone also makes CannotAttack true and LookingForEnemy return false.
    /// </summary>
    public const int TargetNone = 0;
    public const int TargetMelee = 1;
    public const int TargetRange = 2;
    public const int TargetBoth = 3;

    public ActorInfo actorInfoBackUp;
    public ActorInfo actorInfo;

    [HideInInspector]
    public bool isCampHero = false;
    [HideInInspector]
    public bool isNpc = false;
    [HideInInspector]
    public bool isBoss = false;
    [HideInInspector]
    public bool isInteractive = false;

    [HideInInspector]
    public AnimationController actorAnim = null;
    /// <summary>
    /// Renderer arrays cached by InitActorRenders once the model is instantiated. SetAlpha, SetGrey
    /// and SetColor skip them while they are null.
    /// </summary>
    SkinnedMeshRenderer[] skinnedMeshRenders;
    MeshRenderer[] meshRenders;

    [HideInInspector]
    public float attackCdTimer = 0f;
    [HideInInspector]
    public float attackKeyframeTime = 0f;
    [HideInInspector]
    public bool attackCasted = false;
    [HideInInspector]
    public int attackIndex = 0;

    [HideInInspector]
    public bool isCastingSkill = false;

    /// <summary>
    /// Keyframe times and effect ids for a normal attack combo of up to three hits, filled outside
    /// this class. A keyTime2 or keyTime3 of zero ends the combo before that hit (see
    /// PrepareNormalAttack).
    /// </summary>
    protected float keyTime1 = 0f;
    protected float keyTime2 = 0f;
    protected float keyTime3 = 0f;
    protected int attackEffect1 = 0;
    protected int attackEffect2 = 0;
    protected int attackEffect3 = 0;
    protected int soundAttack = 0;
    public ActorAIBase attackTarget;
    /// <summary>
    /// Number of melee attackers locked on while this actor is melee too. CanAttack compares it
    /// with actorInfo.taunt to limit how many melee attackers can lock on.
    /// </summary>
    public int tauntCount = 0;
    public bool isMeleeCanLock;
    /// <summary>
    /// Actors whose attackTarget is this one. Entries are added by SetAttackTarget and removed by
    /// RemoveAttackTarget, always called from the attacker's side.
    /// </summary>
    public List<ActorAIBase> attackerList = new List<ActorAIBase>();
    public ActorAIBase lastAttackFrom;

    public ActorStatus curState = ActorStatus.Idle;
    public ActorStatus preState = ActorStatus.Idle;
    /// <summary>
    /// stateTimer counts seconds since the last ChangeState. stateDuration is how long a state
    /// waits, usually an animation length returned by PlayAni.
    /// </summary>
    public float stateTimer = 0f;
    public float stateDuration = 0f;
    protected float birthTime = 0;

    public Vector3 guardPosition;
    public Vector3 nextStepPos;

    public bool isReborn = false;
    public int attackEffects = 0;
    public EffectData attackBullet = null;
    public SkillAIBase skillAI = null;
    public List<string> effectLoadedList = new List<string>();
    public int effectToLoad = 0;
    public bool isEffectInited = false;

    protected float modelScale = 1f;

    public bool isInited = false;
    public bool canUpdate = false;

    /// <summary>
    /// Remaining seconds of each status. UpdateTimer counts them down, and the checks in this class
    /// treat any value above zero as active. They are not clamped, so they can end slightly below
    /// zero.
    /// </summary>
    public float isDizziness;
    public float isSilence;
    public float isInvisible;
    public float isTempted;

    protected GameObject resObject;
    public BuffManager buffManager = new BuffManager();

    public float actorHeight = 0f;
    public float actorSize = 0f;
    protected PositioningData posingData;
    public PositioningDataList dataList = new PositioningDataList();

    public Vector3 damageTipOffset;
    protected GameObject shadow;
    /// <summary>
    /// World height at which UpdateState pins the shadow each frame. It comes from CreateShadow's
    /// argument.
    /// </summary>
    protected int shadowY;
    protected bool turnActor = false;
    protected float turnActorAngle = 0;

    /// <summary>
    /// Asset bundle name of the model. Release gives up the bundle reference under this name, but
    /// only when a model instance exists.
    /// </summary>
    public string resName;
    public int resChange;
    /// <summary>
    /// Makes the Report methods log a missing report only once per actor. The first one to find
    /// report null clears this flag.
    /// </summary>
    public bool reportIsNull = true;

    /// <summary>
    /// Scratch vector shared by all instances, used for the shadow position in UpdateState.
    /// </summary>
    private static Vector3 tempPos;
    public Transform myTransform;

    /// <summary>
    /// Caches the transform once; the position and rotation code here goes through myTransform.
    /// </summary>
    void Awake()
    {
        myTransform = transform;
    }

    /// <summary>
    /// Layer ids are looked up by name once per class and shared by every actor; SetInvisible uses
    /// them.
    /// </summary>
    private static int invisibleLayer = LayerMask.NameToLayer("Invisible");
    private static int enemyLayer = LayerMask.NameToLayer("Enemy");
    private static int effectLayer = LayerMask.NameToLayer("Effect");
    /// <summary>
    /// Tint that InitActorRenders applies when resChange is 1.
    /// </summary>
    private static Color COLOR_CHANGE_1 = new Color(0.05f, 0.05f, 0.5f);

    /// <summary>
    /// 释放
    /// </summary>
    public virtual void Release()
    {
        // Cleared first, so Update stops running while the actor is being torn down.
        isInited = canUpdate = false;
        Clear();
        meshRenders = null;
        skinnedMeshRenders = null;
        UnloadEffect();
        // The model bundle's reference count is released only if a model was actually
        // instantiated.
        if (resObject != null)
        {
            AssetBundleLoader.RemoveAssetRefCount(resName, true);
        }
        resObject = null;
        resName = null;
    }

    /// <summary>
    /// Resets battle links without touching loaded assets. It drops this actor's target, makes
    /// every attacker drop it, removes buffs, and restores child layers if the invisibility timer
    /// is still running.
    /// </summary>
    public virtual void Clear()
    {
        isReborn = false;

        ClearAttacker();
        buffManager.ClearBuff();
        if (isInvisible > 0)
        {
            SetInvisible(false);
        }
        lastAttackFrom = null;
    }

    /// <summary>
    /// Only sets the invisibility timer; SetInvisible does the layer swap separately. A false
    /// argument sets the timer to zero, which ends invisibility for IsAvaliable, CannotAttack and
    /// CannotCastSkill at once.
    /// </summary>
    public void BeInvisible(bool invisible, float dur = 10f)
    {
        isInvisible = invisible ? dur : 0f;
    }

    public void SetInvisible(bool invisible)
    {
        // Walks the root and every active child.
        Transform[] trs = gameObject.GetComponentsInChildren<Transform>();
        for (int i = 0; i < trs.Length; i++)
        {
            if (invisible)
            {
                // Objects on the effect layer keep their layer; everything else moves to the
                // invisible layer.
                if (trs[i].gameObject.layer != effectLayer)
                {
                    trs[i].gameObject.layer = invisibleLayer;
                }
            }
            else
            {
                // Only objects now on the invisible layer are moved back. All of them go to the
                // enemy layer, whatever layer they had before.
                if (trs[i].gameObject.layer == invisibleLayer)
                {
                    trs[i].gameObject.layer = enemyLayer;
                }
            }
        }
    }

    /// <summary>
    /// Prepares the actor for a battle. It finds or adds an AnimationController, creates the two
    /// ActorInfo objects only if they are missing, and resets target, attackers, taunt count,
    /// timers and state. curState and preState are set directly, so no Enter or Quit hook runs.
    /// </summary>
    protected virtual void InitData(int actorId = 0)
    {
        if (actorAnim == null)
        {
            actorAnim = GetComponentInChildren<AnimationController>();
        }
        if (actorAnim == null)
        {
            actorAnim = gameObject.AddComponent<AnimationController>();
        }
        if (actorInfoBackUp == null)
        {
            actorInfoBackUp = new ActorInfo();
        }
        if (actorInfo == null)
        {
            actorInfo = new ActorInfo();
        }

        attackTarget = null;
        // Only this actor's list is emptied; the former attackers' attackTarget fields stay as
        // they were.
        attackerList.Clear();
        tauntCount = 0;

        attackCdTimer = 0;//攻击间隔计时器
        stateDuration = 0;//状态持续计时器
        stateTimer = 0;//状态计时器
        isMeleeCanLock = true;

        curState = preState = ActorStatus.Idle;
    }

    /// <summary>
    /// Returns true only when an existing model is reused, and initialisation then finishes at
    /// once. A fresh load returns false: with no bundle name InitAtt runs at once, otherwise
    /// InstanceActor runs when the bundle arrives. With no model and an assetID of zero or less, it
    /// does nothing.
    /// </summary>
    protected bool LoadActorAsset(int assetID)
    {
        if (resObject != null)//复用
        {
            if (!resObject.activeSelf)
            {
                resObject.SetActive(true);
            }
            InitAtt();
            return true;
        }
        else if (assetID > 0)
        {
            resName = InstanceMarkManager.GetAssetBundleNameByResourseId(assetID);
            resChange = InstanceMarkManager.GetModelChangeByResourseId(assetID);
            if (string.IsNullOrEmpty(resName))
            {
                InitAtt();
            }
            else
            {
                // InitEffect sets isEffectInited before the model load starts; IsResourceLoaded
                // needs both that flag and the model.
                InitEffect();
                AssetBundleLoader.GetInstance().LoadAsset(resName, InstanceActor);
            }
        }
        return false;
    }

    /// <summary>
    /// Hides the model and shadow but keeps them, so a later LoadActorAsset takes the reuse path.
    /// </summary>
    protected void HideActorObject()
    {
        if (resObject != null)
        {
            resObject.SetActive(false);
        }
        if (shadow != null)
        {
            shadow.SetActive(false);
        }
    }

    /// <summary>
    /// Load callback for the model bundle. A null name means there is no model, and the actor is
    /// initialised without one. If the asset is not in AssetBundleLoader.assets, nothing more runs
    /// and isInited stays false.
    /// </summary>
    protected void InstanceActor(string assetName)
    {
        resName = assetName;
        if (assetName == null)
        {
            InitAtt();
            return;
        }
        if (InstanceObject(assetName))
        {
            // Puts the bundle name in front of the GameObject name, then caches renderers before
            // InitAtt, whose SetAlpha call works on them.
            name = resName + "_" + name;
            InitActorRenders();
            InitAtt();
            InitArtifact();
            AssetBundleLoader.CheckIfInLoading_GC();
        }
    }

    /// <summary>
    /// Names the object from its id and index, with the bundle name in front once a model exists.
    /// For example, id 5 and index 2 give "5_2", or resName followed by "_5_2".
    /// </summary>
    public void SetName(int id, int index)
    {
        if (resObject == null)
        {
            name = id + "_" + index;
        }
        else
        {
            name = resName + "_" + id + "_" + index;
        }
    }

    /// <summary>
    /// The base version only marks effects as initialised with nothing to load, so effectToLoad
    /// stays zero unless an override changes it.
    /// </summary>
    protected virtual void InitEffect()
    {
        isEffectInited = true;
    }

    /// <summary>
    /// Releases one bundle reference for each loaded effect name and resets the counters, so the
    /// next InitEffect starts from zero. Does nothing if effects were never initialised.
    /// </summary>
    protected void UnloadEffect()
    {
        if (isEffectInited)
        {
            for (int i = 0; i < effectLoadedList.Count; ++i)
            {
                AssetBundleLoader.RemoveAssetRefCount(effectLoadedList[i], true);
            }
            effectToLoad = 0;
            effectLoadedList.Clear();
            isEffectInited = false;
        }
    }

    /// <summary>
    /// Records one finished effect load. Empty names are ignored, so they never count toward
    /// effectToLoad in IsResourceLoaded.
    /// </summary>
    public void EffectLoaded(string assetName)
    {
        if (string.IsNullOrEmpty(assetName))
        {
            return;
        }
        effectLoadedList.Add(assetName);
    }

    /// <summary>
    /// Ready only when effects are initialised, the model instance exists, and the number of
    /// recorded loads equals effectToLoad. For example, effectToLoad 3 with 2 names recorded is not
    /// ready.
    /// </summary>
    public bool IsResourceLoaded()
    {
        if (!isEffectInited)
        {
            return false;
        }
        if (resObject == null)
        {
            return false;
        }
        return effectToLoad == effectLoadedList.Count;
    }

    /// <summary>
    /// Instantiates the cached asset at the actor's position and rotation as a child, scaled evenly
    /// by modelScale. Returns false with an error log when the name is not cached.
    /// </summary>
    bool InstanceObject(string assetName)
    {
        if (AssetBundleLoader.assets.ContainsKey(assetName))
        {
            Object assetObject = AssetBundleLoader.assets[assetName];
            resObject = Instantiate(assetObject, myTransform.position, myTransform.rotation) as GameObject;
            resObject.transform.parent = myTransform;
            resObject.transform.localScale = new Vector3(modelScale, modelScale, modelScale);
            return true;
        }
        else
        {
            Debug.LogError(gameObject.name + " assets not ContainsKey " + assetName);
        }

        return false;
    }

    /// <summary>
    /// Caches every active skinned and plain mesh renderer under the actor and sets full alpha. It
    /// then applies either the normal look (grey 0, black tint) or, when resChange is 1, grey 2
    /// with COLOR_CHANGE_1 and the weapon's particle system switched off.
    /// </summary>
    protected void InitActorRenders()
    {
        skinnedMeshRenders = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        meshRenders = gameObject.GetComponentsInChildren<MeshRenderer>();
        SetAlpha(1);
        if (resChange == 1)//变身状态
        {
            SetGrey(2);
            SetColor(COLOR_CHANGE_1);
            // GetPoint fills transWeapon, falling back to the hand point or the root, so it is
            // never null on the next line.
            GetPoint(EffectPoint.Weapon);
            ParticleSystem ps = transWeapon.GetComponentInChildren<ParticleSystem>();
            if (ps != null)
            {
                ps.gameObject.SetActive(false);
            }
        }
        else
        {
            SetGrey(0);
            SetColor(Color.black);
        }
    }

    /// <summary>
    /// Writes a shader float to every cached renderer. Reading Renderer.material gives each
    /// renderer its own material instance, so the change affects this actor only.
    /// </summary>
    public void SetAlpha(float a)
    {
        if (skinnedMeshRenders != null)
        {
            foreach (SkinnedMeshRenderer smr in skinnedMeshRenders)
            {
                smr.material.SetFloat("_Alpha", a);
            }
        }
        if (meshRenders != null)
        {
            foreach (MeshRenderer mr in meshRenders)
            {
                mr.material.SetFloat("_Alpha", a);
            }
        }
    }

    /// <summary>
    /// Same pattern as SetAlpha, for the _IsGray shader value.
    /// </summary>
    public void SetGrey(float grey)
    {
        if (skinnedMeshRenders != null)
        {
            foreach (SkinnedMeshRenderer smr in skinnedMeshRenders)
            {
                smr.material.SetFloat("_IsGray", grey);
            }
        }
        if (meshRenders != null)
        {
            foreach (MeshRenderer mr in meshRenders)
            {
                mr.material.SetFloat("_IsGray", grey);
            }
        }
    }

    /// <summary>
    /// Same pattern, for the _TintColor shader colour.
    /// </summary>
    public void SetColor(Color c)
    {
        if (skinnedMeshRenders != null)
        {
            foreach (SkinnedMeshRenderer smr in skinnedMeshRenders)
            {
                smr.material.SetColor("_TintColor", c);
            }
        }
        if (meshRenders != null)
        {
            foreach (MeshRenderer mr in meshRenders)
            {
                mr.material.SetColor("_TintColor", c);
            }
        }
    }

    protected virtual void InitArtifact()
    {
    }

    protected Transform transAttack;
    protected Transform transHurt;
    protected Transform transTou;
    protected Transform transShou;
    protected Transform transDu;
    protected Transform transJiao;
    protected Transform transWeapon;

    public AniType skillAnimType;
    public ActorType attackType;
    public int targetType;//攻击目标类型 1近战 2远程 3全部
    public bool isMelee = false;
    public AttackProperty attackProperty;
    /// <summary>
    /// Battle report counters; the Report methods accept a null report.
    /// </summary>
    public WarReportActor report;

    /// <summary>
    /// An existing shadow is reactivated. Otherwise the SmallShadow resource is instantiated at the
    /// foot point, twice actorSize in scale and on the actor's layer. If the resource is missing,
    /// no shadow is made and UpdateState skips the follow step.
    /// </summary>
    public void CreateShadow(int horizonY = 0)
    {
        if (shadow != null)
        {
            shadow.SetActive(true);
            return;
        }
        GameObject sdObj = Resources.Load("SmallShadow") as GameObject;
        if (null != sdObj)
        {
            // Fills transJiao, which UpdateState needs to keep the shadow under the feet.
            GetPoint(EffectPoint.Jiao);
            GameObject obj = Instantiate(sdObj) as GameObject;
            obj.transform.parent = myTransform;
            obj.transform.localScale = Vector3.one * actorSize * 2f;
            obj.transform.position = transJiao.position;
            shadow = obj;
            shadow.layer = gameObject.layer;
            shadowY = horizonY;
        }
    }

    /// <summary>
    /// Finishes initialisation: sets birthTime unless this is a rebirth, places damage numbers
    /// actorHeight above the root, and resets alpha. Updates are enabled unless a skill screen
    /// effect is in progress; then the animation is paused and canUpdate stays false. isReborn is
    /// cleared at the end, so only the first InitAtt after a rebirth keeps the old birthTime.
    /// </summary>
    protected virtual void InitAtt()
    {
        if (!isReborn)
        {
            birthTime = Time.time;
        }
        damageTipOffset.x = 0;
        damageTipOffset.y = actorHeight;
        damageTipOffset.z = 0;
        SetAlpha(1f);
        if (LevelManagerBattle.inCastSkillScreenEffect)
        {
            actorAnim.PauseAnimation();
            canUpdate = false;
        }
        else
        {
            canUpdate = true;
        }

        isInited = true;
        isReborn = false;
    }

    /// <summary>
    /// 有需要的功能，可以在这个时候初始化
    /// </summary>
    public virtual void StartBorn()
    {
    }

    /// <summary>
    /// 有需要的功能，可以在这个时候初始化
    /// </summary>
    public virtual void StartBattle()
    {
    }

    /// <summary>
    /// 拿到特效点
    /// </summary>
    public Transform GetPoint(EffectPoint pointType)
    {
        // Each point is searched for once among the children by its marker component and then
        // cached; if the marker is missing, the root is used. Jiao and JiaoG share one cache,
        // Weapon falls back to the hand point, and any other value returns the root without
        // caching.
        switch (pointType)
        {
            case EffectPoint.Tou:
                if (transTou == null)
                {
                    PointTou pointTou = GetComponentInChildren<PointTou>();
                    if (pointTou != null)
                    {
                        transTou = pointTou.transform;
                    }
                    else
                    {
                        transTou = myTransform;
                    }
                }
                return transTou;

            case EffectPoint.Shou:
                if (transShou == null)
                {
                    PointShou pointShou = GetComponentInChildren<PointShou>();
                    if (pointShou != null)
                    {
                        transShou = pointShou.transform;
                    }
                    else
                    {
                        transShou = myTransform;
                    }
                }
                return transShou;

            case EffectPoint.Du:
                if (transDu == null)
                {
                    PointDu pointDu = GetComponentInChildren<PointDu>();
                    if (pointDu != null)
                    {
                        transDu = pointDu.transform;
                    }
                    else
                    {
                        transDu = myTransform;
                    }
                }
                return transDu;

            case EffectPoint.Jiao:
            case EffectPoint.JiaoG:
                if (transJiao == null)
                {
                    PointJiao pointJiao = GetComponentInChildren<PointJiao>();
                    if (pointJiao != null)
                    {
                        transJiao = pointJiao.transform;
                    }
                    else
                    {
                        transJiao = myTransform;
                    }
                }
                return transJiao;

            case EffectPoint.Weapon:
                if (transWeapon == null)
                {
                    WeaponPoint pointWeapon = GetComponentInChildren<WeaponPoint>();
                    if (pointWeapon != null)
                    {
                        transWeapon = pointWeapon.transform;
                    }
                    else
                    {
                        transWeapon = GetPoint(EffectPoint.Shou);
                    }
                }
                return transWeapon;

            default:
                return myTransform;
        }
    }

    /// <summary>
    /// Uses the same PointDu marker as GetPoint(Du) but keeps its own cache in transHurt.
    /// </summary>
    public Transform GetPointHurt()
    {
        if (transHurt == null)
        {
            PointDu pointDu = GetComponentInChildren<PointDu>();
            if (pointDu != null)
            {
                transHurt = pointDu.transform;
            }
            else
            {
                transHurt = myTransform;
            }
        }
        return transHurt;
    }

    /// <summary>
    /// Does not search the children. It takes whichever of transWeapon or transShou is already
    /// cached, so GetPoint(Weapon) or GetPoint(Shou) must run first; otherwise the root is cached
    /// here and stays.
    /// </summary>
    public Transform GetPointAttack()
    {
        if (transAttack == null)
        {
            if (transWeapon != null)
            {
                transAttack = transWeapon;
            }
            else if (transShou != null)
            {
                transAttack = transShou;
            }
            else
            {
                transAttack = myTransform;
            }
        }
        return transAttack;
    }

    /// <summary>
    /// Editor gizmos: positioning slots, the collider radius circle, and wire spheres for warning
    /// (yellow), attack range (red) and collider radius (green).
    /// </summary>
    void OnDrawGizmos()
    {
        if (dataList.dataList.Count > 0)
        {
            PathfindingCenter.DrawPosingList(dataList, myTransform.position);
        }

        MUtils.DrawRound(myTransform.position, (int)actorInfo.colliderRadius);
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(myTransform.position, actorInfo.warning);
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(myTransform.position, actorInfo.range);
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(myTransform.position, (int)actorInfo.colliderRadius);
    }

    /// <summary>
    /// Timers run first so the state code sees this frame's stateTimer and status durations. Then
    /// come the state handler, skills, buffs and any pending turn.
    /// </summary>
    protected virtual void Update()
    {
        if (canUpdate)
        {
            UpdateTimer();
            UpdateState();
            UpdateSkill();
            if (buffManager != null)
            {
                buffManager.UpdateBuffEffect();
            }
            UpdateTurnActor();
        }
    }

    /// <summary>
    /// Looks up SkillAIBase each frame until one is found. isCastingSkill comes from
    /// skillAI.UpdateSkill while alive and is false otherwise. The low-HP passive trigger check
    /// runs only while IsAvaliable.
    /// </summary>
    protected void UpdateSkill()
    {
        if (skillAI == null)
        {
            skillAI = gameObject.GetComponent<SkillAIBase>();
        }
        if (skillAI != null && IsAlive())
        {
            isCastingSkill = skillAI.UpdateSkill();
            if (IsAvaliable())
            {
                skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnSomeOneHpNotEnough);
            }
        }
        else
        {
            isCastingSkill = false;
        }
    }

    /// <summary>
    /// attackCdTimer is clamped at zero so IsAttackInCD turns false exactly when the cooldown runs
    /// out.
    /// </summary>
    protected virtual void UpdateTimer()
    {
        stateTimer += Time.deltaTime;
        attackCdTimer -= Time.deltaTime;
        if (attackCdTimer < 0)
        {
            attackCdTimer = 0f;
        }

        if (isSilence > 0)
        {
            isSilence -= Time.deltaTime;
        }
        if (isDizziness > 0)
        {
            isDizziness -= Time.deltaTime;
        }
        if (isInvisible > 0)
        {
            isInvisible -= Time.deltaTime;
        }
        if (isTempted > 0)
        {
            isTempted -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Queues a turn to a world yaw angle. UpdateTurnActor rotates toward it each frame until it is
    /// reached, and any ChangeState cancels it.
    /// </summary>
    public void FaceToAngle(float angle)
    {
        turnActor = true;
        turnActorAngle = angle;
    }

    /// <summary>
    /// Only works in Idle: it queues a turn to -180 degrees of yaw and returns true. In any other
    /// state nothing is queued.
    /// </summary>
    public bool FaceToCamera()
    {
        if (curState == ActorStatus.Idle)
        {
            turnActor = true;
            turnActorAngle = -180f;
            return true;
        }
        return false;
    }

    public void UpdateTurnActor()
    {
        if (turnActor)
        {
            if (LookTo(turnActorAngle))
            {
                turnActor = false;
            }
        }
    }

    public bool IsInCastSkillState()
    {
        return curState == ActorStatus.CastSkill;
    }


    /// <summary>
    /// Calls the current state's per-frame handler, then pins the shadow under the foot point at
    /// height shadowY. A ChangeState inside a handler takes effect at once, so the next frame runs
    /// the new state's handler.
    /// </summary>
    protected void UpdateState()
    {
        switch (curState)
        {
            case ActorStatus.Born:
                UpdateBorn();
                break;
            case ActorStatus.Idle:
                UpdateIdle();
                break;
            case ActorStatus.Portal:
                UpdatePortal();
                break;
            case ActorStatus.Move:
                UpdateMove();
                break;
            case ActorStatus.MovePos:
                UpdateMovePos();
                break;
            case ActorStatus.Assault:
                UpdateAssault();
                break;
            case ActorStatus.AssaultBack:
                UpdateAssaultBack();
                break;
            case ActorStatus.Attack:
                UpdateAttack();
                break;
            case ActorStatus.AttackIdle:
                UpdateAttackIdle();
                break;
            case ActorStatus.Die:
                UpdateDie();
                break;
            case ActorStatus.Grave:
                UpdateGrave();
                break;
            case ActorStatus.Disappear:
                UpdateDisappear();
                break;
            case ActorStatus.Reborn:
                UpdateReborn();
                break;
            case ActorStatus.CastSkill:
                UpdateCastSkill();
                break;
            case ActorStatus.Dizziness:
                UpdateDizziness();
                break;
            case ActorStatus.Win:
                UpdateWin();
                break;
            case ActorStatus.WinIdle:
                UpdateWinIdle();
                break;
            case ActorStatus.Lose:
                UpdateLose();
                break;
            case ActorStatus.LoseIdle:
                UpdateLoseIdle();
                break;
            case ActorStatus.ReachEnd:
                UpdateReachEnd();
                break;
            case ActorStatus.BeHurt:
                UpdateBeHurt();
                break;
            case ActorStatus.Confusion:
                UpdateConfusion();
                break;
            case ActorStatus.Hang:
                UpdateHang();
                break;
            case ActorStatus.TriggerReady:
                UpdateTriggerReady();
                break;
            case ActorStatus.TriggerCast:
                UpdateTriggerCast();
                break;
            case ActorStatus.TriggerCD:
                UpdateTriggerCD();
                break;
        }
        if (shadow != null && transJiao != null)
        {
            tempPos = transJiao.position;
            tempPos.y = shadowY;
            shadow.transform.position = tempPos;
        }
    }

    /// <summary>
    /// Order of a switch: set preState and curState, run the old state's Quit hook (which already
    /// sees the new curState), cancel any pending turn, reset stateTimer, then run the new state's
    /// Enter hook. Switching to the same state runs its Quit and Enter again and restarts its
    /// timer. A ChangeState inside an Enter hook nests a second switch inside this one.
    /// </summary>
    public void ChangeState(ActorStatus newState)
    {
        TDDebug.LogAI(name + " [" + curState + "] -> [" + newState + "]", DebugLevel.Detail);
        preState = curState;
        curState = newState;

        switch (preState)
        {
            case ActorStatus.Born:
                QuitBorn();
                break;
            case ActorStatus.Idle:
                QuitIdle();
                break;
            case ActorStatus.Portal:
                QuitPortal();
                break;
            case ActorStatus.Move:
                QuitMove();
                break;
            case ActorStatus.MovePos:
                QuitMovePos();
                break;
            case ActorStatus.Assault:
                QuitAssault();
                break;
            case ActorStatus.AssaultBack:
                QuitAssaultBack();
                break;
            case ActorStatus.Attack:
                QuitAttack();
                break;
            case ActorStatus.AttackIdle:
                QuitAttackIdle();
                break;
            case ActorStatus.Die:
                QuitDie();
                break;
            case ActorStatus.Grave:
                QuitGrave();
                break;
            case ActorStatus.Disappear:
                QuitDisappear();
                break;
            case ActorStatus.Reborn:
                QuitReborn();
                break;
            case ActorStatus.CastSkill:
                QuitCastSkill();
                break;
            case ActorStatus.Dizziness:
                QuitDizziness();
                break;
            case ActorStatus.Win:
                QuitWin();
                break;
            case ActorStatus.WinIdle:
                QuitWinIdle();
                break;
            case ActorStatus.Lose:
                QuitLose();
                break;
            case ActorStatus.LoseIdle:
                QuitLoseIdle();
                break;
            case ActorStatus.ReachEnd:
                QuitReachEnd();
                break;
            case ActorStatus.BeHurt:
                QuitBeHurt();
                break;
            case ActorStatus.Confusion:
                QuitConfusion();
                break;
            case ActorStatus.Hang:
                QuitHang();
                break;
            case ActorStatus.TriggerReady:
                QuitTriggerReady();
                break;
            case ActorStatus.TriggerCast:
                QuitTriggerCast();
                break;
            case ActorStatus.TriggerCD:
                QuitTriggerCD();
                break;
        }

        // Reset between Quit and Enter, so the stateDuration an Enter hook sets is measured from
        // zero.
        turnActor = false;
        stateTimer = 0;

        switch (curState)
        {
            case ActorStatus.Born:
                EnterBorn();
                break;
            case ActorStatus.Idle:
                EnterIdle();
                break;
            case ActorStatus.Portal:
                EnterPortal();
                break;
            case ActorStatus.Move:
                EnterMove();
                break;
            case ActorStatus.MovePos:
                EnterMovePos();
                break;
            case ActorStatus.Assault:
                EnterAssault();
                break;
            case ActorStatus.AssaultBack:
                EnterAssaultBack();
                break;
            case ActorStatus.Attack:
                EnterAttack();
                break;
            case ActorStatus.AttackIdle:
                EnterAttackIdle();
                break;
            case ActorStatus.Die:
                EnterDie();
                break;
            case ActorStatus.Grave:
                EnterGrave();
                break;
            case ActorStatus.Disappear:
                EnterDisappear();
                break;
            case ActorStatus.Reborn:
                EnterReborn();
                break;
            case ActorStatus.CastSkill:
                EnterCastSkill();
                break;
            case ActorStatus.Dizziness:
                EnterDizziness();
                break;
            case ActorStatus.Win:
                EnterWin();
                break;
            case ActorStatus.WinIdle:
                EnterWinIdle();
                break;
            case ActorStatus.Lose:
                EnterLose();
                break;
            case ActorStatus.LoseIdle:
                EnterLoseIdle();
                break;
            case ActorStatus.ReachEnd:
                EnterReachEnd();
                break;
            case ActorStatus.BeHurt:
                EnterBeHurt();
                break;
            case ActorStatus.Confusion:
                EnterConfusion();
                break;
            case ActorStatus.Hang:
                EnterHang();
                break;
            case ActorStatus.TriggerReady:
                EnterTriggerReady();
                break;
            case ActorStatus.TriggerCast:
                EnterTriggerCast();
                break;
            case ActorStatus.TriggerCD:
                EnterTriggerCD();
                break;
        }
    }

    protected virtual void EnterTriggerReady()
    {
    }

    protected virtual void UpdateTriggerReady()
    {
    }

    protected virtual void QuitTriggerReady()
    {
    }

    protected virtual void EnterTriggerCast()
    {
    }

    protected virtual void UpdateTriggerCast()
    {
    }

    protected virtual void QuitTriggerCast()
    {
    }

    protected virtual void EnterTriggerCD()
    {
    }

    protected virtual void UpdateTriggerCD()
    {
    }

    protected virtual void QuitTriggerCD()
    {
    }

    protected virtual void EnterBorn()
    {
    }

    protected virtual void UpdateBorn()
    {
    }

    protected virtual void QuitBorn()
    {
    }

    /// <summary>
    /// Idle and AttackIdle both play the same battle idle animation.
    /// </summary>
    protected virtual void EnterIdle()
    {
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01);
    }

    protected virtual void UpdateIdle()
    {
    }

    protected virtual void QuitIdle()
    {
    }

    protected virtual void EnterMove()
    {
    }

    protected virtual void UpdateMove()
    {
    }

    protected virtual void QuitMove()
    {
    }

    protected virtual void EnterPortal()
    {
    }

    protected virtual void UpdatePortal()
    {
    }

    protected virtual void QuitPortal()
    {
    }

    protected virtual void EnterMovePos()
    {
    }

    protected virtual void UpdateMovePos()
    {
    }

    protected virtual void QuitMovePos()
    {
    }

    protected virtual void EnterAssault()
    {
    }

    protected virtual void UpdateAssault()
    {
    }

    protected virtual void QuitAssault()
    {
    }

    protected virtual void EnterAssaultBack()
    {
    }

    protected virtual void UpdateAssaultBack()
    {
    }

    protected virtual void QuitAssaultBack()
    {
    }

    protected virtual void EnterAttackIdle()
    {
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01);
    }

    /// <summary>
    /// While the attack cooldown runs, keeps turning toward the target. Once it ends, control
    /// passes to NextAttack, which is empty in this class.
    /// </summary>
    protected virtual void UpdateAttackIdle()
    {
        if (IsAttackInCD())
        {
            if (attackTarget != null)
            {
                LookTo(attackTarget.myTransform.position);
            }
        }
        else
        {
            NextAttack();
        }
    }

    protected virtual void QuitAttackIdle()
    {
    }

    protected virtual void EnterDie()
    {
    }

    protected virtual void UpdateDie()
    {
    }

    protected virtual void QuitDie()
    {
    }

    protected virtual void EnterGrave()
    {
    }

    protected virtual void UpdateGrave()
    {
    }

    protected virtual void QuitGrave()
    {
    }

    /// <summary>
    /// Sets a one-second stateDuration and hides the shadow; the base UpdateDisappear does not read
    /// that duration.
    /// </summary>
    protected virtual void EnterDisappear()
    {
        stateDuration = 1f;
        if (shadow != null)
        {
            shadow.SetActive(false);
        }
    }

    protected virtual void UpdateDisappear()
    {
    }

    protected virtual void QuitDisappear()
    {
    }

    protected virtual void EnterReborn()
    {
    }

    protected virtual void UpdateReborn()
    {
    }

    protected virtual void QuitReborn()
    {
    }

    /// <summary>
    /// stateDuration is the length PlayAni returns for skillAnimType. UpdateCastSkill goes back to
    /// AttackIdle once stateTimer passes it.
    /// </summary>
    protected virtual void EnterCastSkill()
    {
        stateDuration = actorAnim.PlayAni(skillAnimType);
    }

    protected virtual void UpdateCastSkill()
    {
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.AttackIdle);
        }
    }

    protected virtual void QuitCastSkill()
    {
    }

    /// <summary>
    /// The stun ends on the isDizziness timer, not on stateDuration. UpdateDizziness moves to
    /// AttackIdle once that timer is zero or below.
    /// </summary>
    protected virtual void EnterDizziness()
    {
        stateDuration = actorAnim.PlayAni(AniType.DaiJi01);
    }

    protected virtual void UpdateDizziness()
    {
        if (isDizziness <= 0)
        {
            ChangeState(ActorStatus.AttackIdle);
        }
    }

    protected virtual void QuitDizziness()
    {
    }

    protected virtual void EnterWin()
    {
        stateDuration = actorAnim.PlayAni(AniType.ShengLi01);
    }

    protected virtual void UpdateWin()
    {
    }

    protected virtual void QuitWin()
    {
    }

    protected virtual void EnterWinIdle()
    {
    }

    protected virtual void UpdateWinIdle()
    {
    }

    protected virtual void QuitWinIdle()
    {
    }

    /// <summary>
    /// Lose plays once for its animation length, then UpdateLose moves to LoseIdle.
    /// </summary>
    protected virtual void EnterLose()
    {
        stateDuration = actorAnim.PlayAni(AniType.ShiBai01);
    }

    protected virtual void UpdateLose()
    {
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.LoseIdle);
        }
    }

    protected virtual void QuitLose()
    {
    }

    protected virtual void EnterLoseIdle()
    {
        stateDuration = actorAnim.PlayAni(AniType.ZhanDouDaiJi01);
    }

    protected virtual void UpdateLoseIdle()
    {
    }

    protected virtual void QuitLoseIdle()
    {
    }

    protected virtual void EnterReachEnd()
    {
        stateDuration = actorAnim.PlayAni(AniType.GongJi01);
    }

    protected virtual void UpdateReachEnd()
    {
    }

    protected virtual void QuitReachEnd()
    {
    }

    /// <summary>
    /// After the hit animation's length, the actor goes back to Idle.
    /// </summary>
    protected virtual void EnterBeHurt()
    {
        stateDuration = actorAnim.PlayAni(AniType.BeiJi01);
    }

    protected virtual void UpdateBeHurt()
    {
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.Idle);
        }
    }

    protected virtual void QuitBeHurt()
    {
    }

    /// <summary>
    /// Records where confusion began as the wander centre and drops the current target, so no lock
    /// remains while wandering.
    /// </summary>
    protected virtual void EnterConfusion()
    {
        actorAnim.PlayAni(AniType.PaoBu01);
        guardPosition = myTransform.position;
        // Wanders to random points within CONFUSION_DISTANCE of where the confusion began. Those
        // points are kept at the height where the confusion began.
        nextStepPos = guardPosition + Random.onUnitSphere * CONFUSION_DISTANCE;
        nextStepPos.y = guardPosition.y;
        RemoveAttackTarget();
    }

    protected virtual void UpdateConfusion()
    {
        // A stunned actor stays in Confusion without moving.
        if (CannotMove())
        {
            return;
        }
        LookTo(nextStepPos);
        // MoveTo reports arrival within one unit, and a new random point around guardPosition is
        // then picked.
        if (MoveTo(nextStepPos))
        {
            nextStepPos = guardPosition + Random.onUnitSphere * CONFUSION_DISTANCE;
            nextStepPos.y = guardPosition.y;
        }
    }

    protected virtual void QuitConfusion()
    {
    }

    protected virtual void EnterHang()
    {
    }

    protected virtual void UpdateHang()
    {
    }

    protected virtual void QuitHang()
    {
    }

    /// <summary>
    /// Public way out of Hang; always goes to AttackIdle.
    /// </summary>
    public virtual void HangOver()
    {
        ChangeState(ActorStatus.AttackIdle);
    }

    /// <summary>
    /// The combo index carries over only when chaining from Attack or AttackIdle; any other
    /// previous state starts at the first hit. If an OnAttack passive fires, it replaces the normal
    /// hit: the cooldown starts, attackEffects becomes zero and attackCasted is set, so
    /// UpdateAttack deals no normal damage. The first attack animation plays only if curState is
    /// still Attack after that check.
    /// </summary>
    protected virtual void EnterAttack()
    {
        if (preState != ActorStatus.Attack && preState != ActorStatus.AttackIdle)
        {
            attackIndex = 0;
        }

        if (skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnAttack))
        {
            attackCdTimer = actorInfo.attackCd;
            if (curState == ActorStatus.Attack)
            {
                stateDuration = actorAnim.PlayAniInTime(AniType.GongJi01, actorInfo.attackCd);
                attackEffects = 0;
                attackCasted = true;
            }
        }
        else
        {
            PrepareNormalAttack();
        }
    }

    /// <summary>
    /// Plays the combo step for attackIndex and moves the index on. Example: keyTime1 0.3, keyTime2
    /// 0.5 and keyTime3 0 give hit 1 (index goes to 1), hit 2 (index back to 0), then hit 1 again.
    /// With keyTime3 above zero, a third hit comes before the index wraps.
    /// </summary>
    protected void PrepareNormalAttack()
    {
        if (attackIndex == 0)
        {
            stateDuration = actorAnim.PlayAniInTime(AniType.GongJi01, actorInfo.attackCd);
            attackKeyframeTime = keyTime1;
            attackEffects = attackEffect1;
            if (keyTime2 > 0)
            {
                attackIndex = 1;
            }
        }
        else if (attackIndex == 1)
        {
            stateDuration = actorAnim.PlayAniInTime(AniType.GongJi02, actorInfo.attackCd);
            attackKeyframeTime = keyTime2;
            attackEffects = attackEffect2;
            if (keyTime3 > 0)
            {
                attackIndex = 2;
            }
            else
            {
                attackIndex = 0;
            }
        }
        else if (attackIndex == 2)
        {
            stateDuration = actorAnim.PlayAniInTime(AniType.GongJi03, actorInfo.attackCd);
            attackKeyframeTime = keyTime3;
            attackEffects = attackEffect3;
            attackIndex = 0;
        }
        // The effect id is played once as RELEASE at the start of the swing and once as FLIGHT at
        // the keyframe, in PlayAttackEffect.
        if (attackEffects > 0)
        {
            EffectController.PlayEffect(attackEffects, this, EffectPlayType.RELEASE);
        }
        // Clamps the hit time to the animation length, so the hit fires before UpdateAttack leaves
        // the state. For example, keyframe 0.8 with a 0.6 animation hits at 0.6, in the same frame
        // as the state ends.
        if (attackKeyframeTime > stateDuration)
        {
            attackKeyframeTime = stateDuration;
        }
        // Reset for each swing: attackCasted lets UpdateAttack fire once, and a null attackBullet
        // means no bullet exists yet.
        attackCasted = false;
        attackCdTimer = actorInfo.attackCd;
        attackBullet = null;
    }

    /// <summary>
    /// Each frame the actor turns toward the target. On the first frame stateTimer reaches
    /// attackKeyframeTime, the hit fires once, as long as the target is still valid within alert
    /// range plus ATTACK_MORE_RANGE. Otherwise the target is dropped and no hit lands. When the
    /// animation ends, the actor waits in AttackIdle during cooldown or calls NextAttack.
    /// </summary>
    protected virtual void UpdateAttack()
    {
        if (attackTarget != null)
        {
            LookTo(attackTarget.myTransform.position);
            if (!attackCasted && stateTimer >= attackKeyframeTime)
            {//攻击出手
                if (CheckTargetAvailable(ATTACK_MORE_RANGE))
                {
                    attackCasted = true;
                    PlayAttackEffect();
                }
            }
        }
        if (stateTimer >= stateDuration)
        {
            if (IsAttackInCD()) //攻击CD中
            {
                ChangeState(ActorStatus.AttackIdle);
            }
            else
            {
                NextAttack();
            }
        }
    }

    /// <summary>
    /// Plays the attack sound, then the effect. If a FLIGHT effect spawns, it becomes a bullet shot
    /// at the target; if none spawns, the effect is placed at the target instead. Damage is applied
    /// here only when no bullet exists, which includes the case where attackEffects is zero.
    /// </summary>
    protected void PlayAttackEffect()
    {
        AudioMgr.PlaySound(soundAttack);
        if (attackEffects > 0)
        {
            attackBullet = EffectController.PlayEffect(attackEffects, this, EffectPlayType.FLIGHT);
            if (attackBullet != null)
            {
                attackBullet.ShootBullet(this, attackTarget);
            }
            else
            {
                EffectController.PlayEffectPlace(attackEffects, attackTarget.myTransform.position, Quaternion.identity);
            }
        }
        if (attackBullet == null)
        {   //子弹式攻击的伤害计算在特效结束回调里
            attackTarget.CalculateAttackDamage(this, attackEffects);
        }
    }

    protected virtual void NextAttack()
    {
    }

    protected virtual void QuitAttack()
    {
    }

    /// <summary>
    /// Returns false if this actor targets nothing, or if it has no valid target and finds no new
    /// one. Otherwise it switches to Attack or Assault and returns true. The current target is kept
    /// while it is within alert range plus ASSAULT_MORE_RANGE.
    /// </summary>
    public bool LookingForEnemy()
    {
        if (targetType == TargetNone)
        {
            return false;
        }
        if (!CheckTargetAvailable(ASSAULT_MORE_RANGE) && !GetNewTarget())
        {
            return false;
        }
        return AttackOrAssault();
    }

    /// <summary>
    /// Scores every enemy this actor CanAttack with GetTargetPriority and locks onto the highest
    /// score; on a tie, the earlier enemy in the list wins. The chosen enemy locks back onto this
    /// actor if its own CanAttack allows it, which needs it to have no target. Because CanAttack
    /// refuses while attackTarget is set, this finds a target only for an actor that has none.
    /// </summary>
    public bool GetNewTarget()
    {
        List<ActorAIBase> enemyList = GetEnemyList();
        if (enemyList.Count == 0)
        {
            return false;
        }

        ActorAIBase target = null;
        int priority = 0;
        int tmp = 0;
        foreach (ActorAIBase enemy in enemyList)
        {
            if (!CanAttack(enemy))
            {
                continue;
            }
            tmp = GetTargetPriority(enemy);
            if (target == null || priority < tmp)
            {
                priority = tmp;
                target = enemy;
            }
        }
        if (target == null)
        {
            return false;
        }
        SetAttackTarget(target);
        if (target.CanAttack(this))
        {
            target.SetAttackTarget(this);
        }
        return true;
    }

    /// <summary>
    /// Attacks only when the target is both within attack range and within the facing angle;
    /// otherwise charges. Always returns true.
    /// </summary>
    public virtual bool AttackOrAssault()
    {
        if (IsTargetInAttackRange() && IsTargetInAttackDirection())
        {
            ChangeState(ActorStatus.Attack);
        }
        else
        {
            ChangeState(ActorStatus.Assault);
        }
        return true;
    }

    /// <summary>
    /// Alive means HP above zero and not in Disappear. IsAvaliable also requires the actor to be
    /// initialised and not invisible, and it is the test that targeting uses.
    /// </summary>
    public bool IsAlive()
    {
        if (actorInfo.curHp <= 0)
        {
            return false;
        }
        if (curState == ActorStatus.Disappear)
        {
            return false;
        }
        return true;
    }

    public bool IsAvaliable()
    {
        if (!isInited)
        {
            return false;
        }
        if (isInvisible > 0)
        {
            return false;
        }
        if (actorInfo.curHp <= 0)
        {
            return false;
        }
        if (curState == ActorStatus.Disappear)
        {
            return false;
        }
        return true;
    }

    //远程向攻击自己的近战发动攻击
    public bool IsMeleeAttackedInIdle()
    {
        if (!isMelee && !IsAlive())
        {
            return false;
        }

        if (isInvisible > 0 || isDizziness > 0)
        {
            return false;
        }
        if (curState != ActorStatus.AttackIdle && curState != ActorStatus.Idle)
        {
            return false;
        }
        return attackerList.Count > 0;
    }

    public bool IsMoving()
    {
        return curState == ActorStatus.Move;
    }

    public bool CannotMove()
    {
        if (isDizziness > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// An actor with TargetNone never attacks. Dizziness, invisibility and the Confusion state also
    /// block attacks.
    /// </summary>
    public bool CannotAttack()
    {
        if (isDizziness > 0 || isInvisible > 0)
        {
            return true;
        }
        if (curState == ActorStatus.Confusion)
        {
            return true;
        }
        if (targetType == TargetNone)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Silence, dizziness, invisibility, temptation and the Confusion state each block skill
    /// casting.
    /// </summary>
    public bool CannotCastSkill()
    {
        if (isSilence > 0 || isDizziness > 0 || isInvisible > 0 || isTempted > 0)
        {
            return true;
        }
        if (curState == ActorStatus.Confusion)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Decides from this actor's side whether it may lock onto targetActor. It must have no target
    /// of its own, and the target must be available, in alert range and of an allowed melee or
    /// ranged type. A melee attacker also needs a lockable target with taunt room left. Example:
    /// with taunt 2 and tauntCount 2, a third melee attacker is refused.
    /// </summary>
    public virtual bool CanAttack(ActorAIBase targetActor)
    {//自己有无attackTarget，i.e. 是否在主动攻击时切换目标不影响被动防卫的情况
        if (attackTarget != null)
        {
            return false;
        }
        if (targetActor == null || !targetActor.IsAvaliable())
        {
            return false;
        }
        if (!IsTargetInAlertRange(targetActor))
        {
            return false;
        }
        if (!CheckCanAttackType(targetActor.isMelee))
        {
            return false;
        }
        if (isMelee)
        {
            if (!targetActor.isMeleeCanLock)
            {
                return false;
            }
            if (targetActor.tauntCount >= targetActor.actorInfo.taunt)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// A targetType outside the four constants falls through and allows both kinds.
    /// </summary>
    public bool CheckCanAttackType(bool targetIsMelee)
    {
        switch (targetType)
        {
            case TargetNone:
                return false;
            case TargetMelee:
                return targetIsMelee;
            case TargetRange:
                return !targetIsMelee;
            case TargetBoth:
                return true;
        }
        return true;
    }

    /// <summary>
    /// Drops the target, and drops the target's lock too if it was aimed back at this actor, so a
    /// mutual pair is released together.
    /// </summary>
    public void ClearAttackTargetEachOther()
    {
        if (attackTarget == null)
        {
            return;
        }
        if (attackTarget.attackTarget == this)
        {
            attackTarget.RemoveAttackTarget();
        }
        this.RemoveAttackTarget();
    }

    /// <summary>
    /// Drops this actor's own target and makes each melee attacker drop it; ranged attackers stay
    /// locked. The list is walked backwards because each RemoveAttackTarget call removes that
    /// attacker from attackerList.
    /// </summary>
    public void RemoveMeleeAttacker()
    {
        RemoveAttackTarget();
        for (int i = attackerList.Count - 1; i >= 0; i--)
        {
            if (attackerList[i].isMelee)
            {
                attackerList[i].RemoveAttackTarget();
            }
        }
        tauntCount = 0;
    }

    /// <summary>
    /// Undoes SetAttackTarget on the target's side. It removes this actor's positioning slot, gives
    /// back the taunt slot when both are melee, and removes this actor from the target's
    /// attackerList.
    /// </summary>
    public void RemoveAttackTarget()
    {
        if (attackTarget == null)
        {
            return;
        }
        attackTarget.dataList.Remove(posingData);
        if (isMelee && attackTarget.isMelee)
        {
            attackTarget.tauntCount--;
        }
        attackTarget.attackerList.Remove(this);
        attackTarget = null;
    }

    /// <summary>
    /// Breaks every targeting link involving this actor. Any entries still left in attackerList
    /// afterwards are logged as an error and cleared, and tauntCount is set to zero.
    /// </summary>
    public void ClearAttacker()
    {
        RemoveAttackTarget();
        for (int i = attackerList.Count - 1; i >= 0; i--)
        {
            attackerList[i].RemoveAttackTarget();
        }
        if (attackerList.Count > 0)
        {
            Debug.LogError(actorInfo.name + " ClearAttacker has remained " + attackerList.Count);
            attackerList.Clear();
        }
        tauntCount = 0;
    }

    /// <summary>
    /// Switching to a different target first releases the old one; setting the same target again
    /// changes nothing. A new lock takes a taunt slot only when both actors are melee, and
    /// attackerList never gets a duplicate entry.
    /// </summary>
    public void SetAttackTarget(ActorAIBase actor)
    {
        if (attackTarget != null && attackTarget != actor)
        {
            RemoveAttackTarget();
        }
        if (attackTarget == null)
        {
            attackTarget = actor;
            if (actor.isMelee && isMelee)
            {
                actor.tauntCount++;
            }
            if (!actor.attackerList.Contains(this))
            {
                actor.attackerList.Add(this);
            }
        }
    }

    public virtual void OnBattleEnd()
    {
    }

    public virtual void OnBattleStart()
    {
    }

    protected virtual int GetAnimId()
    {
        return 0;
    }

    /// <summary>
    /// The level panel bar is updated only if this actor is the current boss or npc. The floating
    /// bar is hidden when the actor is unavailable, always shown for an available boss, hidden at
    /// full HP for others, and otherwise shown in hero or enemy style by camp.
    /// </summary>
    public void UpdateHpSlider()
    {
        if (UIBattleLevelPanel.instance != null)
        {
            if (isBoss && LevelManagerBattle.curBossAI == (object)this)
            {
                UIBattleLevelPanel.instance.SetBossHp(actorInfo);
            }
            if (isNpc && LevelManagerBattle.instance.npcAI == (object)this)
            {
                UIBattleLevelPanel.instance.SetNpcHp(actorInfo.hpPer1);
            }
        }
        if (HpSliderMgr.instance != null)
        {
            if (!IsAvaliable())
            {
                HpSliderMgr.instance.HideBattleHpSlider(gameObject);
            }
            else if (isBoss)
            {
                HpSliderMgr.instance.ShowBossHpSlider(gameObject, actorInfo.hpPer1, actorHeight, actorInfo.name);
            }
            else if (actorInfo.curHp >= actorInfo.maxHp)
            {
                HpSliderMgr.instance.HideBattleHpSlider(gameObject);
            }
            else if (isCampHero)
            {
                HpSliderMgr.instance.ShowHpSlider(gameObject, actorInfo.hpPer1, actorHeight, ESliderType.SliderHeroHp);
            }
            else
            {
                HpSliderMgr.instance.ShowHpSlider(gameObject, actorInfo.hpPer1, actorHeight, ESliderType.SliderEnemyHp);
            }
        }
    }

    /// <summary>
    /// Turns on the horizontal plane toward endPos by at most angularVelocity × deltaTime degrees
    /// per call. Returns true once it faces the point exactly; a point straight above or below
    /// counts as reached.
    /// </summary>
    public bool LookTo(Vector3 endPos)
    {
        Vector3 targetPos = endPos - myTransform.position;
        targetPos.y = 0;
        if (targetPos.Equals(Vector3.zero))
        {
            return true;
        }
        Quaternion targetRotation = Quaternion.LookRotation(targetPos);
        myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, targetRotation, StaticDataCenter.GetConstVO().angularVelocity * Time.deltaTime);
        return targetRotation.Equals(myTransform.rotation);
    }

    /// <summary>
    /// Same step-by-step turn, toward a fixed yaw angle about the up axis.
    /// </summary>
    public bool LookTo(float angle)
    {
        Quaternion targetRotation = Quaternion.AngleAxis(angle, Vector3.up);
        myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, targetRotation, StaticDataCenter.GetConstVO().angularVelocity * Time.deltaTime);
        return targetRotation.Equals(myTransform.rotation);
    }

    /// <summary>
    /// Moves at most moveSpeed × deltaTime toward endPos. Reports arrival when within one unit
    /// (squared distance under 1).
    /// </summary>
    public bool MoveTo(Vector3 endPos)
    {
        myTransform.position = Vector3.MoveTowards(myTransform.position, endPos, actorInfo.moveSpeed * Time.deltaTime);
        return Vector3.SqrMagnitude(myTransform.position - endPos) < 1 ? true : false;
    }

    /// <summary>
    /// 3D distance test against warning + the target's collider radius (truncated) +
    /// DISTANCE_TOLERANT + moreRange. Example: warning 100, collider 20.7 and moreRange 20 give
    /// 141, so the target counts as in range while its squared distance is below 19881.
    /// </summary>
    public bool IsTargetInAlertRange(ActorAIBase actor, int moreRange = 0)
    {
        Vector3 distanceVector = myTransform.position - actor.myTransform.position;
        int targetRange = actorInfo.warning + (int)actor.actorInfo.colliderRadius + DISTANCE_TOLERANT + moreRange;
        if (targetRange * targetRange > distanceVector.sqrMagnitude)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same form, using actorInfo.range and no extra range; attackTarget must be set.
    /// </summary>
    public bool IsTargetInAttackRange()
    {
        Vector3 distanceVector = myTransform.position - attackTarget.myTransform.position;
        int targetRange = actorInfo.range + (int)attackTarget.actorInfo.colliderRadius + DISTANCE_TOLERANT;
        if (targetRange * targetRange > distanceVector.sqrMagnitude)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True when the full rotation angle between this actor's facing and the flattened direction to
    /// the target is below the configured angle. A target at the same x and z counts as in front.
    /// </summary>
    public bool IsTargetInAttackDirection()
    {
        Vector3 targetPos = attackTarget.myTransform.position - myTransform.position;
        targetPos.y = 0;
        if (targetPos.Equals(Vector3.zero))
        {
            return true;
        }
        Quaternion targetRotation = Quaternion.LookRotation(targetPos);
        float angle = Quaternion.Angle(myTransform.rotation, targetRotation);
        if (angle < StaticDataCenter.GetConstVO().angle)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Measured from center, not from this actor, against mobile + range + the target's collider
    /// radius.
    /// </summary>
    public bool IsTargetInMobileRange(ActorAIBase actor, Vector3 center)
    {
        Vector3 distanceVector = actor.myTransform.position - center;
        int targetRange = actorInfo.mobile + (int)actorInfo.range + (int)actor.actorInfo.colliderRadius;
        if (targetRange * targetRange > distanceVector.sqrMagnitude)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True while this actor is within actorSize of pos.
    /// </summary>
    public bool IsOnPosition(Vector3 pos)
    {
        Vector3 distanceVector = myTransform.position - pos;
        if (actorSize * actorSize > distanceVector.sqrMagnitude)
        {
            return true;
        }
        return false;
    }

    public bool IsAttackInCD()
    {
        return attackCdTimer > 0;
    }

    /// <summary>
    /// Builds one integer whose terms are weighted by order: tauntPriority × 10000, plus 5000 if
    /// the target is a melee actor already attacking this one, minus the distance, then × 100,
    /// minus hpPer100, plus 1 for a boss. Example: tauntPriority 2, an attacking melee target,
    /// distance 300, hpPer100 40 and no boss give (20000 + 5000 − 300) × 100 − 40 = 2469960.
    /// </summary>
    public int GetTargetPriority(ActorAIBase target)
    {
        int score = target.actorInfo.tauntPriority * 10000;
        for (int i = 0; i < attackerList.Count; ++i)
        {
            if (attackerList[i] == target && target.isMelee)
            {//增加正在攻击我的目标的优先级
                score += 5000;
                break;
            }
        }
        // The distance comes from the target's own GetDistanceOnPath, so an override on the
        // target's type decides it.
        score -= target.GetDistanceOnPath(this);
        score *= 100;
        score -= (int)target.actorInfo.hpPer100;
        score += target.isBoss ? 1 : 0;
        return score;
    }

    /// <summary>
    /// Straight-line distance truncated to an int; overrides can measure it another way.
    /// </summary>
    public virtual int GetDistanceOnPath(ActorAIBase target)
    {
        return (int)(target.myTransform.position - myTransform.position).magnitude;
    }

    /// <summary>
    /// Keeps the current target only while it is available and within alert range plus moreRange.
    /// Otherwise it releases it through RemoveAttackTarget, so every link is undone.
    /// </summary>
    public bool CheckTargetAvailable(int moreRange = ASSAULT_MORE_RANGE)
    {
        if (attackTarget == null)
        {
            return false;
        }
        if (!attackTarget.IsAvaliable())
        {
            RemoveAttackTarget();
            return false;
        }
        if (!IsTargetInAlertRange(attackTarget, moreRange))
        {
            RemoveAttackTarget();
            return false;
        }
        return true;
    }

    public virtual void CastSkill(AniType type, SkillManager skill)
    {
    }

    /// <summary>
    /// Base rule: any positive skill id may be used.
    /// </summary>
    public virtual bool CanUseSkill(int skillId)
    {
        if (skillId <= 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Heroes fight the monster list and monsters fight the hero list; GetFriendList is the
    /// reverse. Both return null when there is no battle level manager instance.
    /// </summary>
    public virtual List<ActorAIBase> GetEnemyList()
    {
        if (LevelManagerBattle.instance != null)
        {
            return isCampHero ? LevelManagerBattle.GetMonsterList() : LevelManagerBattle.GetHeroList();
        }
        return null;
    }

    public virtual List<ActorAIBase> GetFriendList()
    {
        if (LevelManagerBattle.instance != null)
        {
            return isCampHero ? LevelManagerBattle.GetHeroList() : LevelManagerBattle.GetMonsterList();
        }
        return null;
    }

    /// <summary>
    /// Values above 10 keep only the tens digit: t = 23 gives (ActorType)2, while t = 3 stays 3.
    /// Only the four melee or ranged, physical or magic types set isMelee and attackProperty; any
    /// other type leaves both unchanged.
    /// </summary>
    public void SetType(int t, int target = TargetBoth)
    {
        targetType = target;
        if (t > 10)
        {
            attackType = (ActorType)(t / 10);
        }
        else
        {
            attackType = (ActorType)t;
        }
        if (attackType == ActorType.MeleePhy)
        {
            isMelee = true;
            attackProperty = AttackProperty.Physical;
        }
        else if (attackType == ActorType.MeleeMag)
        {
            isMelee = true;
            attackProperty = AttackProperty.Magic;
        }
        else if (attackType == ActorType.RangePhy)
        {
            isMelee = false;
            attackProperty = AttackProperty.Physical;
        }
        else if (attackType == ActorType.RangeMag)
        {
            isMelee = false;
            attackProperty = AttackProperty.Magic;
        }
    }

    /// <summary>
    /// Damage steps for a normal attack. If ConsumeOneBuff(23) succeeds, or the attack is dodged,
    /// the result is 0; a dodge still updates reports and triggers. Otherwise the attacker's attack
    /// is reduced by defence and buffs, scaled by a parry or crit, raised by realDamage minus
    /// realAvoid, and floored at 1. Example: attack 200, armor 50, a crit with
    /// GetPercent(critDamage) 0.5, realDamage 10 and realAvoid 5 give 150 × 1.5 + 5 = 230.
    /// </summary>
    public int CalculateAttackDamage(ActorAIBase attackFrom, int hitEffectId)
    {
        if (!IsAlive())
        {
            return 0;
        }
        if (buffManager.ConsumeOneBuff(23))
        {//amazing guarding
            return 0;
        }

        // Dodge chance is this actor's dodge minus the attacker's hit.
        if (CheckDodge((int)attackFrom.actorInfo.hit))
        {
            ReportDodge();
            attackFrom.ReportBeDodge();

            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnDodge);
            attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeDodge);

            TDDebug.LogAttack(string.Format("{0,6} dodged {1,6}'s attack.", actorInfo.myId, attackFrom.actorInfo.myId));
            return 0;
        }

        // lastAttackFrom is set only for hits that get past the buff and dodge checks.
        lastAttackFrom = attackFrom;

        float damage = attackFrom.actorInfo.attack;
        damage = CalculateModifiedDamage(damage, attackFrom.attackProperty);

        bool isParry = false;
        bool isCrit = false;
        // Parry is rolled first, and crit only when there is no parry, so a hit is never both.
        // Parry chance is block minus the attacker's storm; crit chance is the attacker's crit
        // minus this actor's tenacity.
        if (CheckParry((int)attackFrom.actorInfo.storm))
        {//格挡
            isParry = true;
            damage = damage * StaticDataCenter.GetPercent(actorInfo.blockValue);
        }
        else if (attackFrom.CheckCrit((int)actorInfo.tenacity))
        {//暴击
            isCrit = true;
            damage = damage * (1 + StaticDataCenter.GetPercent(attackFrom.actorInfo.critDamage));
        }

        damage += attackFrom.actorInfo.realDamage - (int)actorInfo.realAvoid;
        // The floor of 1 applies after the real-damage term, so any hit that gets this far deals
        // at least 1 damage.
        if (damage < 1f)
        {
            damage = 1f;
        }
        // Hurt runs before the reports and triggers, so CheckPassiveTriggerAfterHurt sees whether
        // this hit killed.
        Hurt(attackFrom, damage);
        PlayHitEffect(hitEffectId);

        ReportBeAttack(isCrit, isParry, (int)damage);
        attackFrom.ReportAttack(isCrit, isParry, (int)damage);

        CheckPassiveTriggerAfterHurt(attackFrom, isCrit, isParry, SkillType.Normal);
        buffManager.CheckCounterAttack(attackFrom, damage);
        return (int)damage;
    }

    /// <summary>
    /// Same steps for skills, with no dodge roll. Damage and attack property come from the skill
    /// effect, and the damage number is shown here.
    /// </summary>
    public int CalculateSkillDamage(ActorAIBase attackFrom, SkillEffectAI skillEffectAI)
    {
        if (!IsAlive())
        {
            return 0;
        }
        if (skillEffectAI == null)
        {
            Debug.LogError("skillEffectAI=null, from actor=" + attackFrom.actorInfo.myId);
            return 0;
        }
        if (buffManager.ConsumeOneBuff(23))
        {//amazing guarding
            return 0;
        }

        lastAttackFrom = attackFrom;

        float damage = skillEffectAI.GetDamage();
        damage = CalculateModifiedDamage(damage, skillEffectAI.attackProperty);

        bool isParry = false;
        bool isCrit = false;
        if (CheckParry((int)attackFrom.actorInfo.storm))
        {
            isParry = true;
            damage = damage * StaticDataCenter.GetPercent(actorInfo.blockValue);
        }
        else if (attackFrom.CheckCrit((int)actorInfo.tenacity))
        {
            isCrit = true;
            damage = damage * (1 + StaticDataCenter.GetPercent(attackFrom.actorInfo.critDamage));
        }

        damage += attackFrom.actorInfo.realDamage - (int)actorInfo.realAvoid;
        if (damage < 1f)
        {
            damage = 1f;
        }
        Hurt(attackFrom, damage);
        ShowDamageNumber((int)damage, isCrit, isParry, skillEffectAI.skillType);
        PlayHitEffect(skillEffectAI.showEffectId);

        ReportBeSkill(isCrit, isParry, (int)damage);
        skillEffectAI.ReportHit(isCrit, isParry, (int)damage);

        CheckPassiveTriggerAfterHurt(attackFrom, isCrit, isParry, skillEffectAI.skillType);
        buffManager.CheckCounterAttack(attackFrom, damage);
        return (int)damage;
    }

    /// <summary>
    /// Buff ticks skip armour, resistance, parry and crit. The given damage is applied as it is,
    /// floored at 1, and credited to the actor owning the source skill effect.
    /// </summary>
    public int CalculateBuffDamage(BuffInfo buffInfo, float damage)
    {
        if (!IsAlive())
        {
            return 0;
        }

        ActorAIBase attackFrom = buffInfo.skillEffectAISource.myActor;
        if (damage < 1f)
        {
            damage = 1f;
        }
        Hurt(attackFrom, damage);
        ShowDamageNumber((int)damage, false, false, SkillType.Buff);
        PlayHitEffect(buffInfo.buffTempVO.showId);

        ReportBeSkill(false, false, (int)damage);
        buffInfo.ReportHit((int)damage);

        CheckPassiveTriggerAfterHurt(attackFrom, false, false, SkillType.Buff);

        return (int)damage;
    }

    /// <summary>
    /// Physical subtracts armor, Magic subtracts magicResistance, Real subtracts nothing, and any
    /// other value is logged and not reduced. The result is clamped at zero before and after
    /// buffManager.ModifyHurt. Example: 80 physical damage against 100 armor becomes 0 before
    /// buffs.
    /// </summary>
    public float CalculateModifiedDamage(float damage, AttackProperty attackProperty)
    {
        if (attackProperty == AttackProperty.Physical)
        {
            damage = damage - actorInfo.armor;
        }
        else if (attackProperty == AttackProperty.Magic)
        {
            damage = damage - actorInfo.magicResistance;
        }
        else if (attackProperty != AttackProperty.Real)
        {
            Debug.LogError("AttackProperty is illegal = " + attackProperty + " Damage = " + damage);
        }

        if (damage < 0)
        {
            damage = 0f;
        }

        damage = buffManager.ModifyHurt(attackProperty, damage);
        if (damage < 0)
        {
            damage = 0f;
        }
        return damage;
    }

    /// <summary>
    /// Shows the damage as a negative number at damageTipOffset above the actor, in crit, parry or
    /// plain style, with skill versions for hits that are not normal attacks. Plain hits on
    /// hero-camp actors show nothing; crits and parries show for both camps.
    /// </summary>
    public void ShowDamageNumber(int damage, bool isCrit, bool isParry, SkillType skillType)
    {
        if (BattleTipsMgr.instance == null)
        {
            return;
        }
        if (isCrit)
        {
            if (skillType == SkillType.Normal)
            {
                BattleTipsMgr.instance.ShowCrit(myTransform.position + damageTipOffset, -damage);
            }
            else
            {
                BattleTipsMgr.instance.ShowCritSkill(myTransform.position + damageTipOffset, -damage);
            }
        }
        else if (isParry)
        {
            if (skillType == SkillType.Normal)
            {
                BattleTipsMgr.instance.ShowParry(myTransform.position + damageTipOffset, -damage);
            }
            else
            {
                BattleTipsMgr.instance.ShowParrySkill(myTransform.position + damageTipOffset, -damage);
            }
        }
        else
        {
            if (skillType == SkillType.Normal)
            {
                if (!isCampHero)
                {
                    BattleTipsMgr.instance.ShowDamage(myTransform.position + damageTipOffset, -damage);
                }
            }
            else
            {
                if (!isCampHero)
                {
                    BattleTipsMgr.instance.ShowDamageSkill(myTransform.position + damageTipOffset, -damage);
                }
            }
        }
    }

    /// <summary>
    /// Subtracts the truncated damage. At zero or below, HP is clamped to 0, the actor enters Die
    /// and the death is reported. The IsAlive check at the top stops a dead actor from dying twice.
    /// </summary>
    public void Hurt(ActorAIBase attackFrom, float damage)
    {
        if (!IsAlive())
        {
            return;
        }
        actorInfo.ModifyHp((int)-damage);
        if (actorInfo.curHp <= 0)
        {
            actorInfo.curHp = 0;
            ChangeState(ActorStatus.Die);
            ReportDie();
        }
        UpdateHpShow();
    }

    /// <summary>
    /// Trigger order: the attacker's OnHit (not for buffs), then the parry pair, then BeCrit on
    /// this actor. After that come the HP, BeAttack and BeSkillAttack triggers if it survived, or
    /// the attacker's OnKill and this actor's OnDie if it did not.
    /// </summary>
    public void CheckPassiveTriggerAfterHurt(ActorAIBase attackFrom, bool isCrit, bool isParry, SkillType skillType)
    {
        if (skillType != SkillType.Buff)
        {
            attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnHit);
        }
        if (isParry)
        {
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnParry);
            attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeParry);
        }
        if (isCrit)
        {
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeCrit);
        }

        if (IsAlive())
        {
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnHppercent);
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeAttack);
            if (skillType != SkillType.Normal)
            {
                skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeSkillAttack);
            }
        }
        else
        {
            attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnKill);
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnDie);
        }
    }

    /// <summary>
    /// Plays the given hit effect; when the id is 0 or nothing spawns, effect 1 is played instead.
    /// </summary>
    public void PlayHitEffect(int effectId)
    {
        if (effectId != 0)
        {
            EffectData gmo = EffectController.PlayEffect(effectId, this, EffectPlayType.HITDAMAGE);
            if (gmo != null)
            {
                return;
            }
        }
        EffectController.PlayEffect(1, this, EffectPlayType.RELEASE);
    }

    /// <summary>
    /// Healing counterpart of PlayHitEffect, falling back to effect 2.
    /// </summary>
    public void PlayHealEffect(int effectId)
    {
        if (effectId != 0)
        {
            EffectData gmo = EffectController.PlayEffect(effectId, this, EffectPlayType.HITCURE);
            if (gmo != null)
            {
                return;
            }
        }
        EffectController.PlayEffect(2, this, EffectPlayType.RELEASE);
    }

    /// <summary>
    /// Healing steps: buff modifiers first, then a crit roll by the healer with no opposing stat
    /// (rate 0), scaled by the healer's critDamage. HP is then raised by the truncated amount and
    /// the number is shown.
    /// </summary>
    public int CalculateCure(float cureNum, SkillEffectAI skillEffectAI)
    {
        TDDebug.LogSkill(string.Format("CalculateCure {0,6} HP={1}+{2}", actorInfo.name, actorInfo.curHp, cureNum));
        if (!IsAlive())
        {
            return 0;
        }
        cureNum = buffManager.ModifyCure(cureNum);

        bool isCrit = false;
        ActorAIBase cureFrom = skillEffectAI.myActor;  //效果触发者
        if (cureFrom.CheckCrit(0))
        {
            isCrit = true;
            cureNum = cureNum * (1 + StaticDataCenter.GetPercent(cureFrom.actorInfo.critDamage));
        }

        Cure((int)cureNum);
        BattleTipsMgr.instance.ShowCure(myTransform.position + damageTipOffset, (int)cureNum);
        PlayHealEffect(skillEffectAI.showEffectId);

        ReportBeCure(isCrit, (int)cureNum);
        skillEffectAI.ReportHit(isCrit, false, (int)cureNum);
        return (int)cureNum;
    }

    /// <summary>
    /// Buff heals get buff modifiers but no crit roll.
    /// </summary>
    public int CalculateBuffCure(BuffInfo buffInfo, float cureNum)
    {
        TDDebug.LogSkill(string.Format("CalculateBuffCure {0,6} HP={1}+{2}", actorInfo.name, actorInfo.curHp, cureNum));
        if (!IsAlive())
        {
            return 0;
        }
        cureNum = buffManager.ModifyCure(cureNum);
        Cure((int)cureNum);
        BattleTipsMgr.instance.ShowCure(myTransform.position + damageTipOffset, (int)cureNum);
        PlayHealEffect(buffInfo.buffTempVO.showId);

        ReportBeCure(false, (int)cureNum);
        buffInfo.ReportCure((int)cureNum);
        return (int)cureNum;
    }

    public void Cure(int value)
    {
        actorInfo.ModifyHp(value);
        UpdateHpShow();
    }

    public void UpdateHpShow()
    {
        UpdateHpSlider();
    }

    /// <summary>
    /// Each roll takes this actor's stat minus the opposing stat, capped by the matching constant.
    /// Dodge, parry and crit each have their own luck counter, so their streaks are tracked
    /// separately.
    /// </summary>
    public bool CheckDodge(int rate)
    {
        rate = actorInfo.dodge - rate;
        return IsProbability(rate, StaticDataCenter.GetConstVO().dodge, ref dodgeLuck);
    }

    public bool CheckParry(int rate)
    {
        rate = actorInfo.block - rate;
        return IsProbability(rate, StaticDataCenter.GetConstVO().parryChance, ref parryLuck);
    }

    public bool CheckCrit(int rate)
    {
        rate = actorInfo.crit - rate;
        return IsProbability(rate, StaticDataCenter.GetConstVO().critChance, ref critLuck);
    }

    /// <summary>
    /// Plain roll: a uniform integer in [0, chance) compared with probability, with no luck
    /// smoothing.
    /// </summary>
    public static bool IsProbability(int probability)
    {//一般触发率
        return Random.Range(0, StaticDataCenter.GetConstVO().chance) < probability;
    }

    /// <summary>
    /// Running luck balances for the smoothed rolls in IsProbability; each actor keeps its own.
    /// </summary>
    public int dodgeLuck = 0;
    public int parryLuck = 0;
    public int critLuck = 0;

    /// <summary>
    /// A negative rate never triggers and leaves luck unchanged. Otherwise luck grows by the rate
    /// each call and drops by 10000 on a hit; above 20000 a hit is forced, below 0 a miss. Example
    /// at 5000: after four misses luck is 20000 and still rolls, and the fifth call reaches 25000
    /// and hits. Two hits in a row from 0 leave luck at -10000, so the next call (at -5000) misses.
    /// </summary>
    public bool IsProbability(int probability, int max, ref int luck)
    {//luck相当于负概率，连续多次应用尽量减少误差，在luck达到满值时必然触发
        if (probability < 0)
        {
            return false;
        }
        if (probability > max)
        {
            probability = max;
        }
        luck += probability;
        bool jakpot;
        if (luck > 20000)
        {
            jakpot = true;
        }
        else if (luck < 0)
        {
            jakpot = false;
        }
        else
        {
            jakpot = Random.Range(0, 10000) < probability;
        }
        if (jakpot)
        {
            luck -= 10000;
        }
        return jakpot;
    }

    /// <summary>
    /// 战斗结束后的处理
    /// </summary>
    public virtual void WinLose(bool isWin)
    {
        // Only living actors play Win or Lose. canUpdate is then cleared for every actor, so
        // Update stops running timers and state handlers.
        if (IsAlive())
        {
            ChangeState(isWin ? ActorStatus.Win : ActorStatus.Lose);
        }
        canUpdate = false;//确保不会再移动
    }

    /// <summary>
    /// A positive duration shorter than the one running is ignored; a longer or equal one, or zero
    /// or less, replaces it, so BeSilence(0) ends silence. Example: with 3 s left, 2 s is ignored
    /// and 5 s replaces it. A skill being cast is interrupted and the actor returns to AttackIdle.
    /// </summary>
    public void BeSilence(float dur)
    {
        if (dur > 0 && dur < isSilence)
        {
            return;
        }
        isSilence = dur;
        if (IsAlive() && curState == ActorStatus.CastSkill)
        {
            skillAI.Interrupt();
            ChangeState(ActorStatus.AttackIdle);
        }
    }


    /// <summary>
    /// Same duration rule as BeSilence. A living actor always re-enters Dizziness, and any skill
    /// cast is interrupted first. With a duration of zero, it leaves again for AttackIdle on its
    /// next update.
    /// </summary>
    public void BeDizziness(float dur)
    {
        if (dur > 0 && dur < isDizziness)
        {
            return;
        }
        isDizziness = dur;
        if (IsAlive())
        {
            if (curState == ActorStatus.CastSkill)
            {
                skillAI.Interrupt();
            }
            ChangeState(ActorStatus.Dizziness);
        }
    }

    /// <summary>
    /// Same duration rule. LevelManagerBattle.ChangeTeam is told on every accepted call whether the
    /// new duration is positive.
    /// </summary>
    public void BeTempted(float dur)
    {
        if (dur > 0 && dur < isTempted)
        {
            return;
        }
        isTempted = dur;
        LevelManagerBattle.ChangeTeam(this, isTempted > 0);
    }

    /// <summary>
    /// Counts deaths only when a report exists; unlike the other Report methods, it never logs a
    /// missing report.
    /// </summary>
    public virtual void ReportDie()
    {
        if (report == null)
        {
            return;
        }
        report.dieCount++;
    }

    /// <summary>
    /// A dodge counts as both a hit taken and a dodge for the defender; ReportBeDodge records the
    /// matching hit and dodge for the attacker.
    /// </summary>
    public virtual void ReportDodge()
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError(name + " report == null");
            }
            return;
        }
        report.beHitCount++;
        report.dodgeCount++;
    }

    public virtual void ReportBeDodge()
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError(name + " report == null");
            }
            return;
        }
        report.hitCount++;
        report.beDodgeCount++;
    }

    /// <summary>
    /// Adds one hit taken plus the damage. Crit and parry are counted exclusively, the same way the
    /// damage code rolls them.
    /// </summary>
    public virtual void ReportBeAttack(bool isCrit, bool isParry, int value)
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError(name + " report == null");
            }
            return;
        }
        report.beHitCount++;
        if (isCrit)
        {
            report.beCritCount++;
        }
        else if (isParry)
        {
            report.parryCount++;
        }
        report.beHitTotal += value;
    }

    /// <summary>
    /// Attacker-side mirror of ReportBeAttack: hits dealt, crits, parried hits and total damage.
    /// </summary>
    public virtual void ReportAttack(bool isCrit, bool isParry, int value)
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError(name + " report == null");
            }
            return;
        }
        report.hitCount++;
        if (isCrit)
        {
            report.critCount++;
        }
        else if (isParry)
        {
            report.beParryCount++;
        }
        report.hitTotal += value;
    }

    /// <summary>
    /// Skill and buff damage taken; only crits are counted separately.
    /// </summary>
    public virtual void ReportBeSkill(bool isCrit, bool isParry, int value)
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError(name + " report == null");
            }
            return;
        }
        report.beSkillCount++;
        if (isCrit)
        {
            report.beSkillCritCount++;
        }
        report.beSkillTotal += value;
    }

    /// <summary>
    /// Healing received, with crit heals counted separately.
    /// </summary>
    public virtual void ReportBeCure(bool isCrit, int value)
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError(name + " report == null");
            }
            return;
        }
        report.beCureCount++;
        if (isCrit)
        {
            report.beCureCritCount++;
        }
        report.beCureTotal += value;
    }

    /// <summary>
    /// Looks up this actor's per-skill report entry through WaveRecord.
    /// </summary>
    public virtual WarReportSkill GetSkillReport(int skillId)
    {
        return WaveRecord.GetSkill(report, skillId);
    }
}
