/*
 * Main screen of the tower mode. _OnOpen stores the panel in the static `intance` so that level
 * slots can call back. It then refreshes from InfiniteTowerDataCenter in a fixed order: climb
 * info, floor info, their combination, then expand info. OnSweepPageClosed repeats that order.
 * Climb info decides which follow-up page opens. When stars from the previous floor are pending,
 * the reward panel opens first, and closing it calls OnCommonAwardPanelClosed, which opens the
 * attribute choice. Expand info puts ShowMysteriousOrTreasure into a shared delegate, which runs
 * now or after the attribute page closes. The player's power label follows PLAYERINFO updates
 * until the panel closes.
 */
using UnityEngine;
using FengBao_StaticData;

public class InfiniteTowerPanel : UIPanelCtrlBase
{
    public UIImageCtrl playerPortrait;
    public UILabel playerLv;
    public UILabel playerName;
    public UILabel playerPower;
    public UIVIPCtrl playerVip;
    public UILabel bestScoresInHistory;
    public UILabel curScores;
    public UILabel availableStars;
    public UILabel attributeAddition;
    public GameObject floorTitleGroup;
    public UILabel floorNumber;
    public UILabel passCondition;
    public GameObject sweepGroup;
    public UIToggle skipPlayToggle;
    public GameObject resetGroup;
    public GameObject enabledResetBtn;
    public GameObject disabledResetBtn;
    public UILabel resetCost;
    public UILabel resetTimes;
    public GameObject mysteriousFloorBtn;
    public GameObject infiniteTreasureBtn;

    public InfiniteTowerLevelCtrl[] levelCtrlArray;
    public GameObject levelCtrlGroup;
    public GameObject failedTip;
    public UILabel failedTipText;

    public UITextureCtrl roleImage;
    public SceneUIConnector[] sceneUIConnectorArray;

    public InfiniteTowerPanelChooseAttributePage chooseAttributePage;
    public InfiniteTowerPanelInfiniteTreasurePage infiniteTreasurePage;
    public InfiniteTowerPanelMysteriousFloorPage mysteriousFloorPage;
    public InfiniteTowerPanelSweepResultPage sweepResultPage;
    public InfiniteTowerPanelAdditionalAttributesPage additionalAttributePage;
    public InfiniteTowerPanelExtraRewardAttributeTipPage extraRewardAttributeTipPage;

    /// <summary>
    /// Set on open and cleared on close. InfiniteTowerLevelCtrl.OnClick reaches the panel through
    /// it.
    /// </summary>
    public static InfiniteTowerPanel intance;

    protected override void _OnOpen(params object[] obj)
    {
        intance = this;
        isChallengeBtnClicked = false;
        for (int i = 0; i < sceneUIConnectorArray.Length; i++)
        {
            sceneUIConnectorArray[i].InitStatus();
        }

        SetPlayerInfo();
        OnClimbInfoReceived();
        OnFloorInfoReceived();
        OnClimbInfoAndFloorInfoReceived();
        OnExpandInfoReceived();

        // The skip toggle is shown only when Main.myIcon is 1. OnSkipPlay then copies the toggle's
        // value into Main.pvpSkipPlay, which the reward flow and the mysterious floor page read.
        skipPlayToggle.gameObject.SetActive(Main.myIcon == 1);
        OnSkipPlay();

        // Registers SetPower as a callback for player info. _OnClose removes it, so the panel does
        // not update after it closes.
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetPower, true);
    }

    protected override void _OnClose()
    {
        intance = null;
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetPower);

    }

    public void SetPlayerInfo()
    {
        RoleInfoBean roleInfo = RoleDataCenter.roleInfoData.roleInfoBean;
        playerPortrait.SetImage(roleInfo.image);
        playerLv.text = "Lv." + roleInfo.lv;
        playerName.text = roleInfo.name;
        playerVip.SetVIP(roleInfo.vipLv);

    }

    public void SetPower(params object[] paras)
    {
        playerPower.text = RoleDataCenter.roleInfoData.roleInfoBean.fightpower.ToString();
    }

    public void OnClimbInfoReceived()
    {
        // Updates that arrive while the sweep result page is open are dropped. OnSweepPageClosed
        // runs this method again afterwards.
        if (sweepResultPage.gameObject.activeSelf)   // 在扫荡过程中收到 服务器的这条协议 是不管的
        {
            return;
        }

        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;
        bestScoresInHistory.text = climbInfo.historymaxstar.ToString();
        curScores.text = climbInfo.todaymaxstar.ToString();
        availableStars.text = climbInfo.currentstar.ToString();



        // A pending star list from the previous floor means that floor's star rewards must be
        // shown first. ShowFloorAwardNotePage clears the list and opens the attribute choice when
        // its panel closes.
        if (InfiniteTowerDataCenter.preFloorStarList != null) {
            ShowFloorAwardNotePage();
        } else {
            ShowChooseAttributePage();
        }

        // After a win the sweep controls are shown. After a loss the reset controls are shown,
        // with the reset button enabled only while resets remain.
        if (climbInfo.lastresult == 1)   // 上次爬塔是成功的
        {
            sweepGroup.SetActive(true);
            resetGroup.SetActive(false);
        }
        else
        {
            sweepGroup.SetActive(false);  // 改成了一进去按钮状态就是对应于之前的状态
            resetGroup.SetActive(true);
            enabledResetBtn.SetActive(climbInfo.resetcount > 0);
            disabledResetBtn.SetActive(climbInfo.resetcount <= 0);
            resetTimes.text = string.Format("{0}/{1}", climbInfo.resetcount, RoleDataCenter.GetVipPrivilegeTemplateVo().endlessCount);

            if (climbInfo.resetcount > 0)
            {
                // Works out which reset this would be. For example, with a VIP allowance of 3 and
                // 3 remaining, count is 1. With 1 remaining, count is 3. If no cost template
                // exists, the cost label keeps its previous text.
                int count = RoleDataCenter.GetVipPrivilegeTemplateVo().endlessCount - climbInfo.resetcount + 1;
                RestartCostTemplateVO costTemplateVO = RestartCostTemplateVODataCenter.GetTemplateVO(count);

                if(costTemplateVO != null) {
                    resetCost.text = costTemplateVO.cost.ToString();
                }
            }
        }
       
        SetAdditionalAttribute();
    }

    public void OnFloorInfoReceived()
    {
        GC_Climb_StepsInfo_Msg floorInfo = InfiniteTowerDataCenter.floorInfo;
        floorNumber.text = string.Format(StormLocalization.Get("Id_General_Floor2"), floorInfo.steps);
        // The template id is steps*100 + 11. Floor 5, for example, gives 511. If the template is
        // missing, the pass condition label keeps its old text.
        int id = floorInfo.steps * 100 + 10 + 1;
        EndlessDekaronTemplateVO endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(id);

        if (endlessDekaronTemplateVO == null) {
            return;
        }

        passCondition.text = InfiniteTowerDataCenter.GetPassConditionText(endlessDekaronTemplateVO.condition, endlessDekaronTemplateVO.conditionType);  
    }

    public void OnClimbInfoAndFloorInfoReceived()
    {
        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;
        GC_Climb_StepsInfo_Msg floorInfo = InfiniteTowerDataCenter.floorInfo;
        // After a win, the three level slots and the floor title are filled in. After a loss, only
        // a tip naming the current floor is shown.
        if (climbInfo.lastresult == 1)
        {
            failedTip.SetActive(false);
            levelCtrlGroup.SetActive(true);
            floorTitleGroup.SetActive(true);
            SetLevelInfo(1);
            SetLevelInfo(2);
            SetLevelInfo(3);
        }
        else
        {
            failedTip.SetActive(true);
            levelCtrlGroup.SetActive(false);
            floorTitleGroup.SetActive(false);
            failedTipText.text = string.Format(StormLocalization.Get("Id_InfiniteTower_FailedTip"), InfiniteTowerDataCenter.floorInfo.steps);
        }

        // On floor 1 the extra attribute tip is requested. Its own HasPlayed check decides whether
        // the tip actually appears.
        if (floorInfo.steps == 1)
        {
            extraRewardAttributeTipPage.Show();
        }
    }

    /// <summary>
    /// Runs through InfiniteTowerDataCenter.ExpandInfoFunc and clears that delegate at the end, so
    /// each assignment fires once. The mysterious floor unlock animation plays only when the
    /// treasure is not also newly open. A newly open treasure opens the treasure page instead.
    /// </summary>
    void ShowMysteriousOrTreasure() {
        if (InfiniteTowerDataCenter.isMysteriousFloorNewOpen && !InfiniteTowerDataCenter.isInfiniteTreasureNewOpen) {
            InfiniteTowerDataCenter.isMysteriousFloorOpened = true;
            int menuID = constantTemplateVODataCenter.GetTemplateVO(1).mysticalLayer;

            NewFunctionTemplateVO functionTemplateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(menuID);

            UIOpenFunctionPanel panel = UIPanelManagerLocal.instance.OpenPanel("City/OpenFunctionPanel") as UIOpenFunctionPanel;
            // The callback handles no panel state. It is passed only because SetData takes one.
            panel.SetData(functionTemplateVO, mysteriousFloorBtn.gameObject, (UIOpenFunctionPanel.PanelState state) => {
                switch (state) {
                    case UIOpenFunctionPanel.PanelState.None:
                        break;
                    case UIOpenFunctionPanel.PanelState.PanelOpen:
                        break;
                    case UIOpenFunctionPanel.PanelState.MovePoint:
                        break;
                    case UIOpenFunctionPanel.PanelState.BtnEffect:
                        break;
                    case UIOpenFunctionPanel.PanelState.Over:
                        break;
                }
            });
        }

        if (InfiniteTowerDataCenter.isInfiniteTreasureNewOpen) {
            OnInfiniteTresureBtnClicked();
            InfiniteTowerDataCenter.isInfiniteTreasureOpened = true;
        }

        InfiniteTowerDataCenter.ExpandInfoFunc = null;
    }

    public void OnExpandInfoReceived()
    {
        GC_Climb_ExpandInfo_Msg expandInfo = InfiniteTowerDataCenter.expandInfo;
        mysteriousFloorBtn.SetActive(expandInfo.hiddenpassstatus == 1);
        // The treasure button shows for any purchase status above 0. If the treasure page is
        // already open, only its buy buttons are refreshed.
        infiniteTreasureBtn.SetActive(expandInfo.preciousstatus > 0);
        if (infiniteTreasurePage.gameObject.activeSelf) {
            infiniteTreasurePage.SetBuyStatus();
        }
        InfiniteTowerDataCenter.ExpandInfoFunc = ShowMysteriousOrTreasure;

        GC_Climb_Info_Msg ClimbInfo = InfiniteTowerDataCenter.climbInfo;
        // Status 0 means the attribute choice page is being shown. The delegate is then left for
        // that page's close button to run, so the unlock popups do not stack on top of it.
        if (ClimbInfo != null && ClimbInfo.status == 0) { // 0：挑战层，1：升星层，2：重置层
            
        } else {
            InfiniteTowerDataCenter.ExpandInfoFunc();
        }

     
        
    }

    public void SetAdditionalAttribute()
    {
        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;

        // Only the first bonus is summarized. The value is in hundredths of a percent, so 1250
        // shows as "+12.5%", and the trailing "..." points to the details page.
        if (climbInfo.addAttList.Count > 0)
        {
            AddAtt addAttInfo = climbInfo.addAttList[0];
            attributeAddition.text = string.Format("{0} [8ffe4c]+{1:0.##}%[-]...", MUtils.GetHeroAttibuteName((EmHeroAttributes)addAttInfo.atttype), addAttInfo.attvalue / 100f);
        }
        else
        {
            attributeAddition.text = string.Empty;
        }
    }

    /// <summary>
    /// Fills slot numLevel (1 to 3). The slot is skipped when the floor has fewer pass roles than
    /// that.
    /// </summary>
    private void SetLevelInfo(int numLevel)
    {
        GC_Climb_StepsInfo_Msg floorInfo = InfiniteTowerDataCenter.floorInfo;

        if (floorInfo.passRoleList.Count >= numLevel)
        {
            Pass passRoleInfo = floorInfo.passRoleList[numLevel - 1];
            int curPassCount = InfiniteTowerDataCenter.climbInfo.pass;
            int status = 0;
            // The status comes from climbInfo.pass. For example, with pass 2 and a last win, level
            // 1 gets status 2, level 2 gets 1 and level 3 gets 0. With pass 2 and a last loss,
            // level 2 gets 3.
            if (numLevel < curPassCount)
            {
                status = 2;
            }
            else if (numLevel == curPassCount)
            {
                if (InfiniteTowerDataCenter.climbInfo.lastresult == 1)
                {
                    status = 1;  // 可挑战 (可升星)
                }
                else
                {
                    status = 3;
                }
            }
            else
            {
                status = 0;
            }

            int stars = 0;
            // The star count comes from passStarList entry numLevel-1. If there is no such entry,
            // it stays 0.
            for (int i = 0; i < InfiniteTowerDataCenter.climbInfo.passStarList.Count; i++)
            {
                if (i + 1 == numLevel)
                {
                    PassStar passStar = InfiniteTowerDataCenter.climbInfo.passStarList[i];
                    stars = passStar.starcount;
                }
            }
            HeroTemplateVO heroTemplateVO = StaticDataCenter.GetHeroTemplate(passRoleInfo.passRole);

            // If the hero template is missing, an empty boss name is shown.
            string bossName = string.Empty;
            if (heroTemplateVO != null) {
                bossName = StormLocalization.Get(heroTemplateVO.nameType);
            }
            levelCtrlArray[numLevel - 1].SetData(bossName, status, stars, numLevel);
        }
    }

    public void ShowSweepResult(int floorID)
    {
        sweepResultPage.gameObject.SetActive(true);
        sweepResultPage.SetData(floorID);
    }

    public bool  ShowReward()
    {
        // Returns false only when there is no battle result. Otherwise it adds every item and card
        // reward to CommonRewardPanel and clears the result, so a result is added only once. It
        // returns true even if no items were added.
        if (PvpDataCenter.pvpBattleResult == null)
        {
            return false;
        }

        foreach (RewardsList arenaReward in PvpDataCenter.pvpBattleResult.rewardsList)
        {
            foreach (RewardData rewardData in arenaReward.rewardDataList)
            {
                CommonRewardPanel.AddItem(rewardData.rewardKind, rewardData.rewardId, rewardData.rewardCount);
            }

            if (arenaReward.cardId > 0)
            {
                CardTemplateVO cardTemplateVO = CardTemplateVODataCenter.GetTemplateVO(arenaReward.cardId);
                CommonRewardPanel.AddItem(cardTemplateVO.itmeType, cardTemplateVO.itmeID, cardTemplateVO.itmeNum);
            }
        }
        PvpDataCenter.pvpBattleResult = null;
        return true;        

    }

    public void ShowChooseAttributePage() {
        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;
        // When the status is not 0 and battle playback is skipped, this screen shows the skipped
        // battle's rewards instead.
        if (climbInfo.status == 0)  // 0：挑战层，1：升星层，2：重置层
        {
            chooseAttributePage.gameObject.SetActive(true);
            chooseAttributePage.SetData(climbInfo.selectAttList);
        }
        else if (Main.pvpSkipPlay)
        {
            CommonRewardPanel.Clear();
            if(ShowReward())
            {
                // Uses the first title when at least one reward was collected, and the second
                // otherwise.
                string title = CommonRewardPanel.rewardList.Count > 0 ? "胜利" : "失败";
                CommonRewardPanel.ShowList(title);
            }            
        }
    }

    public void ShowFloorAwardNotePage() {
        if (InfiniteTowerDataCenter.preFloorStarList == null) {
            return;
        }
        int sumStars = 0;
        foreach (PassStar passStar in InfiniteTowerDataCenter.preFloorStarList)
        {
            sumStars += passStar.starcount;
        }

        int curFloor = InfiniteTowerDataCenter.challengeFloor;
        // When playback is skipped, the list is not cleared here, so that ShowReward at the end
        // adds the battle rewards to the same list.
        if (!Main.pvpSkipPlay) {
            CommonRewardPanel.Clear();
        }
        
        // Tier ids are floor*100 + 13, then +10 for each tier. For example, floor 4 with 7 stars
        // adds the rewards of 413 and 423 but not 433. The first tier is added whatever the star
        // count. Only reward slots 1 and 2 are used.
        int id = curFloor * 100 + 10 + 3;  // 3星通关奖励
        EndlessDekaronTemplateVO endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(id);
        if (endlessDekaronTemplateVO != null)
        {
            CommonRewardPanel.AddItem(endlessDekaronTemplateVO.rewardLayerType1, endlessDekaronTemplateVO.rewardLayerID1, endlessDekaronTemplateVO.rewardLayerNum1);
            CommonRewardPanel.AddItem(endlessDekaronTemplateVO.rewardLayerType2, endlessDekaronTemplateVO.rewardLayerID2, endlessDekaronTemplateVO.rewardLayerNum2);
        }
       
        id += 10;  // 6星通关奖励
        if (sumStars >= 6)
        {
            endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(id);
            if (endlessDekaronTemplateVO != null)
            {
                CommonRewardPanel.AddItem(endlessDekaronTemplateVO.rewardLayerType1, endlessDekaronTemplateVO.rewardLayerID1, endlessDekaronTemplateVO.rewardLayerNum1);
                CommonRewardPanel.AddItem(endlessDekaronTemplateVO.rewardLayerType2, endlessDekaronTemplateVO.rewardLayerID2, endlessDekaronTemplateVO.rewardLayerNum2);
            }
        }

        id += 10;  // 9星通关奖励
        if (sumStars >= 9)
        {
            endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(id);
            if (endlessDekaronTemplateVO != null)
            {
                CommonRewardPanel.AddItem(endlessDekaronTemplateVO.rewardLayerType1, endlessDekaronTemplateVO.rewardLayerID1, endlessDekaronTemplateVO.rewardLayerNum1);
                CommonRewardPanel.AddItem(endlessDekaronTemplateVO.rewardLayerType2, endlessDekaronTemplateVO.rewardLayerID2, endlessDekaronTemplateVO.rewardLayerNum2);
            }
        }
        if (Main.pvpSkipPlay) {
            ShowReward();
        }
        // Clearing the pending list keeps this popup from showing again on the next climb info
        // update.
        InfiniteTowerDataCenter.preFloorStarList = null;
        string strSucceedTip = string.Format(StormLocalization.Get("InfiniteTower_rank_StarAwardTip"), curFloor, sumStars);
        // When the reward panel closes, it calls OnCommonAwardPanelClosed on this object, which
        // continues to the attribute choice.
        UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", CommonRewardPanel.rewardList, strSucceedTip, gameObject, "OnCommonAwardPanelClosed");
    }

    public void OnCloseBtnClicked()
    {
        LevelManagerInfiniteTower.instance.BackToCity();
    }

    public void OnRankBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/ClimbRankingPanel");
    }

    public void OnCurFloorAwardBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/InfiniteTowerAwardsPreviewPanel", InfiniteTowerDataCenter.floorInfo.steps);
    }

    public void OnMysteriousFloorBtnClicked()
    {
        mysteriousFloorPage.gameObject.SetActive(true);
        mysteriousFloorPage.SetData(InfiniteTowerDataCenter.expandInfo.hiddenpass);
    }

    public void OnInfiniteTresureBtnClicked()
    {
        infiniteTreasurePage.gameObject.SetActive(true);
        infiniteTreasurePage.SetData();
    }

    public void OnSweepOutBtnClicked()
    {
        // The sweep page records its state before the sweep request is sent.
        sweepResultPage.Record();
        InfiniteTowerDataCenter.SweepOut();
    }

    public void OnResetBtnClicked()
    {
        // With no resets left, two messages are possible. If the endlessCount for VIP level
        // (constant vip + 1) equals the player's current allowance, it shows CannotReset2.
        // Otherwise it shows CannotReset.
        if (InfiniteTowerDataCenter.climbInfo.resetcount == 0)
        {
            int resetCountAfter = VipPrivilegeTemplateVODataCenter.GetTemplateVO(StaticDataCenter.GetConstVO().vip + 1).endlessCount;
            if (resetCountAfter == RoleDataCenter.GetVipPrivilegeTemplateVo().endlessCount)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Id_InfiniteTower_CannotReset2"));
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Id_InfiniteTower_CannotReset"));
            }
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("Id_InfiniteTower_ManualResetTip"), OnResetConfirmDialogOkBtnClicked);
        }
    }

    public void OnResetConfirmDialogOkBtnClicked()
    {
        InfiniteTowerDataCenter.Reset();
    }

    public void OnLevelCtrlClicked(int numLevel)
    {        
        // Only the level the player is currently on, after a win (the slot with status 1), opens
        // the difficulty choice. Other clicks do nothing.
        if (InfiniteTowerDataCenter.climbInfo.pass == numLevel && InfiniteTowerDataCenter.climbInfo.lastresult == 1)  // 可挑战  // 选中新的就不能选中之前的
        {
            UIPanelManagerLocal.instance.OpenPanel("City/InfiniteTowerChooseDifficultyPanel", InfiniteTowerDataCenter.floorInfo.steps, numLevel);
        }
    }

    public void OnClickForDetailsBtnClicked()
    {
        additionalAttributePage.gameObject.SetActive(true);
        additionalAttributePage.SetData(InfiniteTowerDataCenter.climbInfo.addAttList);
    }

    /// <summary>
    /// Repeats the refresh sequence from _OnOpen, which the sweep page had held back, and then
    /// rebuilds the boss models.
    /// </summary>
    public void OnSweepPageClosed()
    {
        OnClimbInfoReceived();
        OnFloorInfoReceived();
        OnClimbInfoAndFloorInfoReceived();
        OnExpandInfoReceived();
        InfiniteTowerDataCenter.CreateBossModels();
    }

    public void OnCommonAwardPanelClosed()
    {
        ShowChooseAttributePage();
    }

    public void OnHelpBtnClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("Id_InfiniteTower_Help"));
    }

    public void OnSkipPlay()
    {
        Main.pvpSkipPlay = skipPlayToggle.value;
    }

    /// <summary>
    /// Reset to false each time the panel opens.
    /// </summary>
    public bool isChallengeBtnClicked;
}
