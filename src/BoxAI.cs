/*
 * Runs a clickable scene box through Born, Idle, Die and Disappear states on top of ActorAIBase.
 * Init loads the box template and then its model. A click during Born or Idle moves it to Die,
 * which awards the score and reports the box to LevelManagerBattle. If the lifetime runs out
 * first, the box goes straight to Disappear without the reward, and it is destroyed through the
 * box manager after fading.
 */
using UnityEngine;
using FengBao;

public class BoxAI : ActorAIBase 
{
    public BoxMark boxMark;
    public SceneBoxTemplateVO boxTemp;

    EffectData awaitEffectData;
    public void Init(int id)
    {
        InitData(id);

        if (boxTemp != null)
        {
            LoadActorAsset(boxTemp.resID);
        }
    }

    protected override void InitData(int boxID)
    {
        base.InitData(boxID);
        boxTemp = SceneBoxTemplateVODataCenter.GetTemplateVO(boxID, true);

        actorInfoBackUp.name = actorInfo.name = boxTemp.assetName;
        actorInfoBackUp.myId = actorInfo.myId = boxTemp.boxID;
        actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = 1;
        actorInfoBackUp.camp = actorInfo.camp = CampType.SceneInteractive;
        actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = 0;
        SphereCollider collider = GetComponent<SphereCollider>();
        // The radius of 100 is applied only to a newly added collider; an existing one keeps its
        // own size.
        if (collider == null)
        {
            collider = gameObject.AddComponent<SphereCollider>();
            collider.radius = 100;
        }
        actorHeight = 150;
    }

    protected override void InitAtt()
    {
        canUpdate = false;
        ChangeState(ActorStatus.Born);
        base.InitAtt();
    }

    protected override void EnterBorn()
    {
        base.EnterBorn();
        birthTime = Time.time;
        EffectController.PlayEffect(boxTemp.bornEffect, this, EffectPlayType.RELEASE);
        stateDuration = actorAnim.PlayAni(AniType.ChuSheng01);
    }

    protected override void UpdateBorn()
    {
        if(stateTimer >= stateDuration)
        {
            ChangeState(ActorStatus.Idle);
        }
    }

    protected override void EnterIdle()
    {
        awaitEffectData = EffectController.PlayEffect(boxTemp.awaitEffect, this, EffectPlayType.RELEASE);
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01);
        // Lifetime is in milliseconds and counts from birth, so time already spent is subtracted:
        // a lifetime of 10000 with 1.5 s spent in Born leaves 8.5 s of Idle.
        stateDuration = (boxTemp.lifetime / 1000.0f) - (Time.time - birthTime);
    }

    protected override void UpdateIdle()
    {
        if (stateTimer >= stateDuration)
        {
            stateTimer = 0;
            actorInfo.curHp = 0;
            ChangeState(ActorStatus.Disappear);
        }
    }

    public void OnMouseClickEvent()
    {
        // Limiting clicks to Born and Idle keeps a second click from re-entering Die.
        if (curState == ActorStatus.Born || curState == ActorStatus.Idle)
        {
            ChangeState(ActorStatus.Die);
        }
    }

    protected override void EnterDie()
    {
        base.EnterDie();
        actorInfo.curHp = 0;

        if(awaitEffectData != null)
        {
            awaitEffectData.Stop();
            awaitEffectData = null;
        }

        EffectController.PlayEffect(boxTemp.clickEffect, this, EffectPlayType.RELEASE);

        BattleTipsMgr.instance.ShowScore(myTransform.position + damageTipOffset, boxTemp.value);
        LevelManagerBattle.instance.ObtainBox(this);

        stateDuration = actorAnim.PlayAni(AniType.SiWang01);

        Clear();
    }

    protected override void UpdateDie()
    {
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.Disappear);
        }
    }

    protected override void UpdateDisappear()
    {
        // Fades from opaque to transparent as stateTimer approaches stateDuration; with a duration
        // of 2, a timer of 0.5 gives alpha 0.75.
        SetAlpha((stateDuration - stateTimer) / stateDuration);

        if (stateTimer > stateDuration)
        {
            LevelManagerBattle.instance.boxManager.DestroyBox(this, true);
        }
    }
}
