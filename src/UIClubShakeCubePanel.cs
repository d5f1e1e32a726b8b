/*
 * Runs the club dice panel. Opening loads the dice model, shows the shake view and requests shake
 * data and the best-player record. SetShakeCubeBaseInfo fills the counters and change buttons from
 * ClubShakeDiceDataCenter, and on the first load with gameStatus 1 it jumps straight to the
 * result. Buttons send start, change and settle messages. ShowShakeResultBegin and its Invoke
 * chain play or skip the shake animation, then reveal the dice and three rewards for the current
 * imageCount. Closing releases the model and callbacks and resets first-open state.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIClubShakeCubePanel : UIPanelCtrlBase
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started.
    /// </summary>
    public static UIClubShakeCubePanel Instance;

    public UILabel lblLeftFreeChangeTimes1;//前面那个
    public UILabel lblLeftFreeShakeTimes;

    public GameObject objTodayBestPlayer;
    public UILabel lblTodayBestPlayerName;
    public UILabel lblTodayBestPlayerGoal;

    public UIClubShakeCubeCollection shakeCubeResult;

    public List<AwardCtrl> shakeResultAwardLst;
    public GameObject objResultAwardLst;

    public GameObject objShakePanel;
    public GameObject objShakeResultpanel;

    public GameObject objResultBtnLblCollection;
    public GameObject objBtnGetAward;

    public UIButton objBtnChangeFree;
    public UIButton objBtnChangeUseDiamond;
    public UILabel lblCostDiamond;
    public UILabel lblLeftFreeChangeTimes2;//后面那个

    public UIToggle toggleSkipAni;

    public UIClubShakeCubeClubRankPage clubHeadNumRankPage;
    public UIClubShakeCubeNumRankPage clubPlayerHeadNumPage;

    [HideInInspector]
    public Animation aniShakeCube;
    [HideInInspector]
    public ClubDodHeroTemplateVO clubDodHeroTempVO;

    bool isSkipAni = false;
    /// <summary>
    /// Records whether the current result view came from a change rather than a fresh shake.
    /// </summary>
    bool isChangeResult = false;
    ClubDodHeroChangeTemplateVO clubDodHeroChangeTempVO = null;

    [HideInInspector]
    public List<RewardData> rewardAwardDatas = new List<RewardData>();

    /// <summary>
    /// True until the first base-info callback after opening, so an unsettled game (gameStatus 1)
    /// shows its result once, without animation.
    /// </summary>
    bool isopenFirst = true;
    void Start()
    {
        Instance = this;
    }

    protected override void _OnOpen(params object[] obj)
    {

        // The dice model is created lazily and kept until close, which releases it and clears this
        // reference.
        if (aniShakeCube == null)
        {
            GameObject tmpShowShaiZi = DisplayModelManager.ShowShaiZi();
            if (tmpShowShaiZi != null)
            {
                aniShakeCube = tmpShowShaiZi.GetComponentInChildren<Animation>();
            }
        }
        if (aniShakeCube != null)
        {
            aniShakeCube.Play(QianTongAniType.DaiJi01.ToString());
        }
        // The skip choice is reread from the toggle on every open.
        isSkipAni = toggleSkipAni.value;

        objBtnChangeUseDiamond.isEnabled = true;
        objBtnChangeFree.isEnabled = true;

        clubHeadNumRankPage.ClosePanel();
        clubPlayerHeadNumPage.ClosePanel();

        // Starts on the shake view with all dice hidden until data arrives.
        ShowShakeResultEnd();
        DynamicDataCenter.RequestData(EmDataType.ShakeData, SetShakeCubeBaseInfo);

        objTodayBestPlayer.SetActive(false);
        DynamicDataCenter.RequestData(EmDataType.ShakeBestPlayer, SetShakeCubeBestPlayer);
    }

    protected override void _OnClose()
    {
        DisplayModelManager.ReleaseShaiZi();
        aniShakeCube = null;
        isopenFirst = true;
        // Resets the collection's previous count so the next session starts from zero.
        shakeCubeResult.preShakeDiceCount = 0;
        DynamicDataCenter.RemoveCallBack(EmDataType.ShakeData, SetShakeCubeBaseInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.ShakeBestPlayer, SetShakeCubeBestPlayer);
    }

    public void SetShakeCubeBestPlayer(params object[] objs)
    {
        objTodayBestPlayer.SetActive(true);
        lblTodayBestPlayerName.text = ClubShakeDiceDataCenter.shakeDiceBestPlayerData.roleName;
        lblTodayBestPlayerGoal.text = string.Format(StormLocalization.Get("Shake_BestPlayer_OwnHead"), ClubShakeDiceDataCenter.shakeDiceBestPlayerData.imageCount);
    }

    public void SetShakeCubeBaseInfo(params object[] objs)
    {

        // Shown as current/configured value taken from the const table.
        lblLeftFreeChangeTimes1.text = string.Format("{0}/{1}", ClubShakeDiceDataCenter.shakeDiceData.changeShakeTimes, StaticDataCenter.GetConstVO().godherochangetime);
        lblLeftFreeShakeTimes.text = string.Format("{0}/{1}", ClubShakeDiceDataCenter.shakeDiceData.gameTimes, StaticDataCenter.GetConstVO().godherogametime);
        // Price for the next paid change (paid count + 1). If that lookup fails, the entry with
        // the largest num is used: with num 1..3 and 5 paid, lookup 6 fails and num 3 is used.
        clubDodHeroChangeTempVO = ClubDodHeroChangeTemplateVODataCenter.GetTemplateVO(ClubShakeDiceDataCenter.shakeDiceData.payChangeShakeTimes + 1, true);

        if (clubDodHeroChangeTempVO == null)
        {
            int tmpNum = 0;
            foreach (ClubDodHeroChangeTemplateVO tmpTempVO in ClubDodHeroChangeTemplateVODataCenter.instance.array)
            {
                // tmpNum starts at 0, so entries with num of 0 or less are never chosen. An empty
                // table leaves the price null and hides the diamond button.
                if (tmpTempVO.num > tmpNum)
                {
                    clubDodHeroChangeTempVO = tmpTempVO;
                    tmpNum = tmpTempVO.num;
                }
            }
        }

        if (clubDodHeroChangeTempVO != null)
        {
            lblCostDiamond.text = clubDodHeroChangeTempVO.cost.ToString();
        }


        lblLeftFreeChangeTimes2.text = lblLeftFreeChangeTimes1.text;

        //免费换次数为0
        objBtnChangeFree.gameObject.SetActive(ClubShakeDiceDataCenter.shakeDiceData.changeShakeTimes > 0);
        // Only one change button shows at a time: free while free changes remain, otherwise
        // diamond if a price exists.
        objBtnChangeUseDiamond.gameObject.SetActive(ClubShakeDiceDataCenter.shakeDiceData.changeShakeTimes <= 0 && clubDodHeroChangeTempVO != null);
        // Both change buttons are disabled once imageCount reaches the number of dice objects in
        // shakeCubeResult.
        objBtnChangeUseDiamond.isEnabled = ClubShakeDiceDataCenter.shakeDiceData.imageCount < shakeCubeResult.shakeCubeResultLst.Count;
        objBtnChangeFree.isEnabled = ClubShakeDiceDataCenter.shakeDiceData.imageCount < shakeCubeResult.shakeCubeResultLst.Count;


        if (ClubShakeDiceDataCenter.shakeDiceData.gameStatus == 1 && isopenFirst)
        {
            ShowShakeResultBegin(false, true);

        }
        // Cleared after the first callback, so later refreshes never auto-open the result.
        isopenFirst = false;
    }

    public void OnBtnShakeClicked()
    {
        // A start is sent only while shake attempts remain; otherwise a notice is shown.
        if (ClubShakeDiceDataCenter.shakeDiceData.gameTimes > 0)
        {
            ClubDiceCGMessage.CG_Club_Start_Dice(RoleDataCenter.roleInfoData.roleInfoBean.clubId, RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("Shake_LeftTimes_NotEnough"));
        }
    }

    public void OnBtnGoToShopClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ShakeDiceShopPanel");
    }

    public void OnBtnHelpClicked()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("clubShakeDice_help"));
    }

    public void OnBtnGetAwardClicked()
    {
        ClubDiceCGMessage.CG_Club_Accounts_Dice(RoleDataCenter.roleInfoData.roleInfoBean.clubId, RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
    }

    public void OnBtnFreeChangeAwardClicked()//免费
    {
        if (ClubShakeDiceDataCenter.shakeDiceData.changeShakeTimes > 0)
        {
            // The last argument is 1 here and 0 on the diamond path.
            ClubDiceCGMessage.CG_Club_Change_Dice(RoleDataCenter.roleInfoData.roleInfoBean.clubId, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, 1);
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("Shake_LeftTimes_NotEnough"));
        }
    }
    public void OnBtnDiamondChangeAwardClicked()//原价
    {
        if (clubDodHeroChangeTempVO == null)
        {
            return;
        }
        // With too few diamonds, the diamond source panel opens instead of a request being sent.
        if (clubDodHeroChangeTempVO.cost <= RoleDataCenter.roleInfoData.roleResBean.diamond)
        {
            ClubDiceCGMessage.CG_Club_Change_Dice(RoleDataCenter.roleInfoData.roleInfoBean.clubId, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, 0);
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
        }
    }

    public void OnToggleSkipAniClicked()
    {
        isSkipAni = toggleSkipAni.value;
    }

    

    public void OnBtnViewClubOwnHeadRankClicked()
    {
        // The rank page opens empty before the rank request is sent.
        clubHeadNumRankPage.OpenPanel(new List<ClubDiceRankBean>());
        ClubDiceCGMessage.CG_Club_Dice_Rank();
    }


    public void ShowShakeResultBegin(bool isChange,bool isFirstOpen)
    {

        // Rewards, the skip toggle and the result buttons stay hidden until the reveal.
        objResultAwardLst.gameObject.SetActive(false);
        toggleSkipAni.gameObject.SetActive(false);

        for(int i = 0;i < shakeResultAwardLst.Count;i++)
        {
            shakeResultAwardLst[i].gameObject.SetActive(false);
        }

        objShakePanel.SetActive(false);
        objShakeResultpanel.SetActive(true);
        objResultBtnLblCollection.SetActive(false);
        

        isChangeResult = isChange;
        if (isChangeResult)
        { 
            // A change waits 0.3 s per newly gained image before the shake: preShakeDiceCount 2
            // and imageCount 4 give 0.6 s.
            shakeCubeResult.ChangeAwardResult(ClubShakeDiceDataCenter.shakeDiceData.imageCount);
            Invoke("ShowChangeShakeCubeResult", 0.3f * (ClubShakeDiceDataCenter.shakeDiceData.imageCount - ClubShakeDiceDataCenter.preShakeDiceCount));
        }
        else
        {
            // A first-open resume or a skipped animation reveals at once; otherwise the reveal
            // waits for the shake clip's length.
            if (isSkipAni || isFirstOpen)
            {
                Invoke("ShowShakeCubeResult", 0.0f);
            }
            else
            {
                // A missing model or clip falls back to an immediate reveal.
                if (aniShakeCube != null && aniShakeCube.GetClip(QianTongAniType.YaoDong01.ToString()) != null)
                {
                    aniShakeCube.Play(QianTongAniType.YaoDong01.ToString());
                    Invoke("ShowShakeCubeResult", aniShakeCube.GetClip(QianTongAniType.YaoDong01.ToString()).length);
                }
                else
                {
                    Invoke("ShowShakeCubeResult", 0.0f);
                }
            }
        }

    }

    void ShowShakeCubeResult()
    {
        shakeCubeResult.ShowShakeAwardResult(ClubShakeDiceDataCenter.shakeDiceData.imageCount); 

        ShowShakeAwardResult();
        objResultBtnLblCollection.SetActive(true);
        
    }

    void ShowChangeShakeCubeResult()
    {
        // After the change delay, this makes the same skip or animate choice as a normal shake,
        // without the first-open case.
        if (isSkipAni)
        {
            Invoke("ShowShakeCubeResult", 0.0f);
        }
        else
        {
            if (aniShakeCube != null && aniShakeCube.GetClip(QianTongAniType.YaoDong01.ToString()) != null)
            {
                aniShakeCube.Play(QianTongAniType.YaoDong01.ToString());
                Invoke("ShowShakeCubeResult", aniShakeCube.GetClip(QianTongAniType.YaoDong01.ToString()).length);
            }
            else
            {
                Invoke("ShowShakeCubeResult", 0.0f);
            }
        }
    }

    void ShowShakeAwardResult()
    {
        // Rewards are keyed by imageCount + 1, so 0 images uses entry 1. With no entry, the
        // rewards stay hidden.
        clubDodHeroTempVO = ClubDodHeroTemplateVODataCenter.GetTemplateVO(ClubShakeDiceDataCenter.shakeDiceData.imageCount + 1, true);


        if (clubDodHeroTempVO == null)
        {
            return;
        }
        rewardAwardDatas.Clear();
        RewardData tmpRewardDt1 = new RewardData();
        tmpRewardDt1.rewardId = clubDodHeroTempVO.rewardID1;
        tmpRewardDt1.rewardCount = clubDodHeroTempVO.rewardNum1;
        tmpRewardDt1.rewardKind = clubDodHeroTempVO.rewardType1;
        rewardAwardDatas.Add(tmpRewardDt1);
        RewardData tmpRewardDt2 = new RewardData();
        tmpRewardDt2.rewardId = clubDodHeroTempVO.rewardID2;
        tmpRewardDt2.rewardCount = clubDodHeroTempVO.rewardNum2;
        tmpRewardDt2.rewardKind = clubDodHeroTempVO.rewardType2;
        rewardAwardDatas.Add(tmpRewardDt2);
        RewardData tmpRewardDt3 = new RewardData();
        tmpRewardDt3.rewardId = clubDodHeroTempVO.rewardID3;
        tmpRewardDt3.rewardCount = clubDodHeroTempVO.rewardNum3;
        tmpRewardDt3.rewardKind = clubDodHeroTempVO.rewardType3;
        rewardAwardDatas.Add(tmpRewardDt3);
        // Always three rewards, so shakeResultAwardLst needs at least three entries.
        for (int i = 0; i < rewardAwardDatas.Count; i++)
        {
            shakeResultAwardLst[i].gameObject.SetActive(true);
            shakeResultAwardLst[i].SetRewardData(rewardAwardDatas[i]);
        }

        toggleSkipAni.gameObject.SetActive(true);
        objResultAwardLst.gameObject.SetActive(true);
    }

    public void ShowShakeResultEnd()
    {
        objShakePanel.SetActive(true);
        // Every die is hidden when returning to the shake view.
        for (int i = 0; i < shakeCubeResult.shakeCubeResultLst.Count; i++)
        {
            shakeCubeResult.shakeCubeResultLst[i].gameObject.SetActive(false);
        }
        objShakeResultpanel.SetActive(false);


    }



}
