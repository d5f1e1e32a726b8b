/*
 * Runs the base that monsters try to reach, keeping its life in the static heart and maxHeart
 * values shared by every EndPointAI. InitData loads both values from the current wave data. Each
 * frame, any moving monster inside END_POINT_RANGE is told it has reached the end point.
 * PlayOnHurt and PlayOnCure clamp heart, refresh the life display, and report a loss at zero or a
 * win at full.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao;

public class EndPointAI : ActorAIBase 
{
	const int END_HANXIANDI_ID = 10051;
	const int END_HANXIANDI_HEIGHT = 500;
	public float guardAngle = -180;
    public static int END_POINT_RANGE = 200; //距离中心点的最大距离
    public static SafeInt maxHeart = 10;
    public static SafeInt heart = 10;

    public void Init(int endPointId)
    {
        InitData(endPointId);

        LoadActorAsset(endPointId);
    }

    protected override void InitData(int actorId)
    {
        base.InitData(0);
        actorInfoBackUp.myId = actorInfo.myId = (int)actorId;

        heart = LevelManagerBattle.waveData.endHP;
        actorInfo.curHp = LevelManagerBattle.waveData.endHP;

        maxHeart = LevelManagerBattle.waveData.endMaxHP;
        actorInfo.maxHp = LevelManagerBattle.waveData.endMaxHP;

        actorHeight = FALLDOWN_SPEED;
    }

	protected override void InitAtt()
    {
        ChangeState(ActorStatus.Idle);

        base.InitAtt();

		ShowLife();
    }

    public override void StartBattle()
    {
        ShowLife();
    }

	/// <summary>
	/// Replaces the base Update with timer, state and turning updates plus the range check, which
	/// runs every frame regardless of state.
	/// </summary>
	protected override void Update()
	{
		UpdateTimer();
		UpdateState();
		UpdateTurnActor();
		CheckEnemyInCircle();
	}

    void CheckEnemyInCircle()
    {
        List<ActorAIBase> enemyList = LevelManagerBattle.GetMonsterList();
        foreach (MonsterAI enemy in enemyList)
        {
            if (enemy.IsMoving() && CheckPointInRange(enemy.myTransform.position, myTransform.position, END_POINT_RANGE))
            {
                enemy.ReachEndPoint(this);
            }
        }
    }

    public bool CheckPointInRange(Vector3 aimpos, Vector3 oPos, int range)
    {
        float xmod = Mathf.Abs((aimpos.x - oPos.x));
        float zmod = Mathf.Abs((aimpos.z - oPos.z));
        // Cheap tests come first: a point inside the diamond |dx|+|dz| < range is always inside
        // the circle, a point outside the square is always outside, and only the corners need the
        // squared distance. With range 200, offsets (120, 120) pass at 28800 ≤ 40000, while (150,
        // 150) fail at 45000.
        if (xmod + zmod < range)//棱形
        {
            return true;
        }
        else if (xmod > range || zmod > range)
        {
            return false;
        }
        else if (xmod * xmod + zmod * zmod > range * range)
        {
            return false;
        }
        return true;
    }

	protected override void UpdateDisappear()
    {
        SetAlpha(1 - stateTimer);
        if (stateTimer > 1)
        {
            HideActorObject();
            canUpdate = false;
        }
    }

    public bool PlayOnHurt(int damage)
    {
		TDDebug.LogAI("EndPoint PlayOnHurt " + damage, DebugLevel.Info);
        // Only negative values count as damage; zero or positive input returns true without
        // changing anything.
        if(damage >= 0)
        {
            return true;
        }

        heart += damage;
        if(heart < 0)
        {
            heart = 0;
        }

        AudioMgr.PlaySound(10000);
        LevelManagerBattle.ShowEndPointHurtEffect();
        ShowLife();

        // When isXtreme is 5, the base survives at zero heart and keeps playing the hurt reaction.
        if(heart <= 0 && LevelManagerBattle.waveData.isXtreme != 5)
        {
            LevelManagerBattle.instance.WinLose(false);
            ChangeState(ActorStatus.Disappear);
            // 播放死亡特效
            EffectController.PlayEffect(70022, this, EffectPlayType.RELEASE);
            return false;
        }
		ChangeState(ActorStatus.BeHurt);
		EffectController.PlayEffect(70021, this, EffectPlayType.RELEASE);
        return true;
    }

    public bool PlayOnCure(int cure)
    {
		TDDebug.LogAI("EndPoint PlayOnCure " + cure, DebugLevel.Info);
        heart += cure;
        if(heart > maxHeart)
        {
            heart = maxHeart;
        }

        AudioMgr.PlaySound(10000);
        ShowLife();

        // Reaching maxHeart by healing wins the battle, and the method returns false once WinLose
        // has been called.
        if (heart >= maxHeart)
        {
            LevelManagerBattle.instance.WinLose(true);
            return false;
        }
        return true;
    }

    private void ShowLife()
    {
		if (HpSliderMgr.instance != null && actorInfo.myId == END_HANXIANDI_ID)
		{
			HpSliderMgr.instance.ShowHpSlider(gameObject, ((float)heart / maxHeart), actorHeight, ESliderType.SliderEndPointHp);
		}
        BattleInfo.RefreshHp();
    }

    private void OnMouseClickEvent()
    {
        if (curState == ActorStatus.Idle)
        {
            // Picks one of three sounds, 10001 to 10003, from the frame count; frame 7 gives
            // 10002.
            AudioMgr.PlaySound(10001 + Time.frameCount % 3);
        }        
    }
}
