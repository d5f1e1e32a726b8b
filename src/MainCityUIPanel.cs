/*
 * Drives the main city screen. It fills player name, level, VIP, experience, power and
 * strength/energy bars from data-center callbacks, and runs pet and treasure countdowns when those
 * functions are open. Five function button groups are refreshed, looked up, enabled, shown and
 * folded together. The static instance is set on open and cleared on close, and _OnClose removes
 * the callbacks _OnOpen registered. The remaining handlers mostly open panels by path or send a
 * request message first.
 */
using UnityEngine;
using FengBao_StaticData;

public class MainCityUIPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Set in _OnOpen and cleared in _OnClose and ClearLogicRef, so it is null whenever the panel
    /// is not open.
    /// </summary>
    public static MainCityUIPanel instance;

    public GameObject btnBag;
    public FunctionBtnGroupCtrl topGroup;
    public FunctionBtnGroupCtrl bottomGroup;
    public FunctionBtnGroupCtrl leftGrup;
    public FunctionBtnGroupCtrl rightGroup;

    public FunctionBtnGroupCtrl equipOrnamnetGroup;
    public TweenRotation bottomFoldBtnRotation;

    public GameObject launchAnimObj;

    public UILabel labelName;
    public UILabel labelLevel;
    public UILabel labelPower;
    public UILabel labelStrength;
    public UILabel labelEnergy;
    public UISlider sliderExp;

    // 体力 & 精力
    public UISlider sliderStrenght;
    public UISlider sliderEnergy;

    public UIImageCtrl roleImg;
    public UIVIPCtrl vipCtrl;

    public UIFadeInCtrl fadeInCtrl;

    public GameObject mailRedicon;

    // test begin
    public GameObject testFunction;
    // test end

    public UILabel treasureLastTime;
    public UILabel petLastTime;
    public UICountDownTimer treasureCountdown;
    public UICountDownTimer petCountDown;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;

        // Button groups are refreshed before any data request, and the equipment/ornament group
        // ends hidden.
        OnOpenedFunctionDataReceived();

        // These callbacks stay registered until _OnClose removes them.
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetPlayerInfo, true);
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy, true);

        // Beast and treasure data are requested only for opened functions, but _OnClose removes
        // both callbacks either way.
        if (RoleDataCenter.IsFunctionOpened((int)EmFunction.Beast))
        {
            DynamicDataCenter.RequestData(EmDataType.BeastData, SetPetEmptyLastTime, true);
        }
        
        if (RoleDataCenter.IsFunctionOpened((int)EmFunction.Lucky))
        {
            DynamicDataCenter.RequestData(EmDataType.TREASURE_INFO, SetTreasureEmptyLastTime, true);
        }

        if (testFunction != null)
        {
            testFunction.gameObject.SetActive(false);
        }
    }

    protected override void _OnClose()
    {
        instance = null;

        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetPlayerInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy);

        DynamicDataCenter.RemoveCallBack(EmDataType.BeastData, SetPetEmptyLastTime);
        DynamicDataCenter.RemoveCallBack(EmDataType.TREASURE_INFO, SetTreasureEmptyLastTime);
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }

    protected override void _OnResume()
    {
        base._OnResume();

        fadeInCtrl.enabled = true;
        
        // The combine group is hidden again on each resume, whatever state it was left in.
        equipOrnamnetGroup.gameObject.SetActive(false);

        // A pending new harem hero ID is consumed once: the panel opens, then the ID resets to 0
        // so a later resume does not reopen it.
        if (LevelManagerCity.newHaremHeroId > 0)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/GetNewHaremHeroPanel", LevelManagerCity.newHaremHeroId);
            LevelManagerCity.newHaremHeroId = 0;
        }
    }

    public void EnableFunctionBtn(int functionID, bool bEnable = true, bool bShow = true)
    {
        // The first group that reports it handled the ID stops the search. Order: bottom, right,
        // top, left, equipment/ornament.
        if (bottomGroup.EnableBtn(functionID, bEnable, bShow)) return;
        if (rightGroup.EnableBtn(functionID, bEnable, bShow)) return;
        if (topGroup.EnableBtn(functionID, bEnable, bShow)) return;
        if (leftGrup.EnableBtn(functionID, bEnable, bShow)) return;
        if (equipOrnamnetGroup.EnableBtn(functionID, bEnable, bShow)) return;
    }

    /// <summary>
    /// 直接关闭按钮
    /// </summary>
    public void ShowFuncionBtn(int functionID, bool bShow)
    {
        // Same first-match rule and group order as EnableFunctionBtn, but only visibility changes.
        if (bottomGroup.ShowBtn(functionID, bShow)) return;
        if (rightGroup.ShowBtn(functionID, bShow)) return;
        if (topGroup.ShowBtn(functionID, bShow)) return;
        if (leftGrup.ShowBtn(functionID, bShow)) return;
        if (equipOrnamnetGroup.ShowBtn(functionID, bShow)) return;
    }

    /// <summary>
    /// Searches top, bottom, right, left, then equipment/ornament. This order differs from
    /// EnableFunctionBtn, so an ID present in two groups can resolve to different buttons. Returns
    /// null when no group has it.
    /// </summary>
    public FunctionBtnCtrl GetFunctionBtn(int founctionID)
    {
        FunctionBtnCtrl ret;

        ret = topGroup.GetFunctionBtn(founctionID);
        if (ret != null)
        {
            return ret;
        }

        ret = bottomGroup.GetFunctionBtn(founctionID);
        if (ret != null)
        {
            return ret;
        }

        ret = rightGroup.GetFunctionBtn(founctionID);
        if (ret != null)
        {
            return ret;
        }

        ret = leftGrup.GetFunctionBtn(founctionID);
        if (ret != null)
        {
            return ret;
        }

        ret = equipOrnamnetGroup.GetFunctionBtn(founctionID);
        if (ret != null)
        {
            return ret;
        }

        return null;
    }

    /// <summary>
    /// Same group order and null result as GetFunctionBtn, keyed by button name.
    /// </summary>
    public FunctionBtnCtrl GetFunctionBtnByName(EmFunctionBtnName btnName)
    {
        FunctionBtnCtrl ret;

        ret = topGroup.GetFunctionBtnByName(btnName);
        if (ret != null)
        {
            return ret;
        }

        ret = bottomGroup.GetFunctionBtnByName(btnName);
        if (ret != null)
        {
            return ret;
        }

        ret = rightGroup.GetFunctionBtnByName(btnName);
        if (ret != null)
        {
            return ret;
        }

        ret = leftGrup.GetFunctionBtnByName(btnName);
        if (ret != null)
        {
            return ret;
        }

        ret = equipOrnamnetGroup.GetFunctionBtnByName(btnName);
        if (ret != null)
        {
            return ret;
        }

        return null;
    }

    public void ResetTopBtnGroup()
    {
        topGroup.SetBtnStatusWithOpenedFunctionData();
    }

    public void ResetBottomGroup()
    {
        bottomGroup.SetBtnStatusWithOpenedFunctionData();
    }
    public void ResetLeftBtnGroup()
    {
        rightGroup.SetBtnStatusWithOpenedFunctionData();
    }

    public void ResetRightBtnGroup()
    {
        leftGrup.SetBtnStatusWithOpenedFunctionData();
    }

    public void ResetEquipOrnamentGroup()
    {
        equipOrnamnetGroup.SetBtnStatusWithOpenedFunctionData();
    }

    /// <summary>
    /// The callback arguments are ignored; everything is read from RoleDataCenter.
    /// </summary>
    public void SetPlayerInfo(params object[] paras)
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        {
            Debug.LogError("There is no player info data");
            return;
        }

        RoleInfoBean roleInfoBean = RoleDataCenter.roleInfoData.roleInfoBean;
        int roleLevel = (int)roleInfoBean.lv;

        labelName.text = roleInfoBean.name;

        roleImg.SetImage(roleInfoBean.image);
        labelLevel.text = roleLevel.ToString();

        vipCtrl.SetVIP(roleInfoBean.vipLv);

        // With no exp template for the level, the experience slider and power label keep their old
        // values.
        PlayerExpTemplateVO template = StaticDataCenter.GetPlayerExpTemplateVO(roleLevel);

        if (template == null)
        {
            return;
        }

        // Fraction of the level's exp requirement. Example: 150 of 600 gives 0.25.
        sliderExp.value = ((float)roleInfoBean.curExp / (float)template.exp);

        labelPower.text = RoleDataCenter.roleInfoData.roleInfoBean.fightpower.ToString();
    }

    public void SetPetEmptyLastTime(params object[] paras)
    {
        // A current pet ID of 0 starts no pet countdown.
        if(PetDataCenter.curPetID != 0)
        {
			PetTemplateVO template = PetDataCenter.GetPetTempVO(PetDataCenter.curPetID,PetDataCenter.curUnrealID);
            petLastTime.gameObject.SetActive(PetDataCenter.openWishValue > 0);
            // Remaining time is last time plus cleaning time minus server time. Example: 1000 +
            // 3600 - 2000 gives 2600.
            long petTime = PetDataCenter.lastTime + template.cleaningTime - SystemDataCenter.GetServerTime();
            // The timer is given this method's name as a string, so renaming OnRequestPetData
            // needs this string changed too.
            petCountDown.StartCountDown(petTime, this.gameObject, "OnRequestPetData", UICountDownTimer.TimerType.SystemTime);
            petCountDown.SetShowTimeFunc(ShowTimeLabel);
        }
    }

    void OnRequestPetData()
    {
        // On expiry, the pet info request is sent only while the wish value is positive.
        if (PetDataCenter.openWishValue > 0)
        {
            PetCGMessage.CG_Show_Pet_Info(true);
        }
    }

    // Because Time >= 0, so there no need to judge it.
    public void ShowTimeLabel(long time, UILabel timeLabel)
    {
        timeLabel.text = MUtils.GetHourMinuteSecondString(time);
    }

    public void SetTreasureEmptyLastTime(params object[] paras)
    {
        treasureLastTime.gameObject.SetActive(TreasureDataCenter.GetTreasureServerData().luck > 0);
        // Same scheme as the pet timer, using the shared treasure-hunt countdown constant.
        long restTime = TreasureDataCenter.GetTreasureServerData().luckLastTime + StaticDataCenter.GetConstVO().treasureHuntCountdown - SystemDataCenter.GetServerTime();
        treasureCountdown.StartCountDown(restTime, this.gameObject, "OnRequestTreasureData", UICountDownTimer.TimerType.SystemTime);                                                                                          
        treasureCountdown.SetShowTimeFunc(ShowTimeLabel);
    }

    void OnRequestTreasureData()
    {
        // On expiry, the lottery request is sent only while luck is positive.
        if (TreasureDataCenter.GetTreasureServerData().luck > 0)
        {
            LotteryCGMessage.CG_Show_Lottery(true);
        }
    }

    public void SetStrengthEnergy(params object[] paras)
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        {
            Debug.LogError("There is no player info data");
            return;
        }

        if (RoleDataCenter.strengthEnergyInfo == null)
        {
            Debug.LogError("There is no player strength and energy data");
            return;
        }

        // Strength and energy caps come from the exp template for the player's level.
        int roleLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;

        PlayerExpTemplateVO template = StaticDataCenter.GetPlayerExpTemplateVO(roleLevel);

        if (template == null)
        {
            return;
        }

        // strength
        int strength = RoleDataCenter.strengthEnergyInfo.physical;
        // The ratio exceeds 1 when strength is above the level cap.
        sliderStrenght.value = (float)strength / (float)template.physical;

        // Values above the cap are shown in red. Example: 130 of 120 gives red "130 / 120"; 100 of
        // 120 uses the green tag.
        if (strength > template.physical)
        {
            labelStrength.text = string.Format("[ff0000]{0}[-] / {1}", strength, template.physical);
        }
        else
        {
            labelStrength.text = string.Format("[44f601]{0}[-] / {1}", strength, template.physical);
        }

        // energy
        int energy = RoleDataCenter.strengthEnergyInfo.energy;
        // Same cap ratio as strength, using the template's energy.
        sliderEnergy.value = (float)energy / (float)template.energy;

        if (energy > template.energy)
        {
            labelEnergy.text = string.Format("[ff0000]{0}[-] / {1}", energy, template.energy);
        }
        else
        {
            labelEnergy.text = string.Format("[23b2ff]{0} / {1}", energy, template.energy);
        }
    }
    public void SetMailRedPoint(bool visiable)
    {
        // The mail red point is driven through the function button, with the same flag for enable
        // and show.
        EnableFunctionBtn((int)EmFunction.MAIL, visiable, visiable);
        TDDebug.LogUI("SetMailRedPoint" + visiable);
    }

    public override void ClearLogicRef()
    {
        instance = null;

    }

    public void OnOpenedFunctionDataReceived()
    {
        // Called from _OnOpen; each group re-reads opened function data, then the
        // equipment/ornament group is hidden.
        topGroup.SetBtnStatusWithOpenedFunctionData();
        bottomGroup.SetBtnStatusWithOpenedFunctionData();
        rightGroup.SetBtnStatusWithOpenedFunctionData();
        leftGrup.SetBtnStatusWithOpenedFunctionData();
        equipOrnamnetGroup.SetBtnStatusWithOpenedFunctionData();
        equipOrnamnetGroup.gameObject.SetActive(false);
    }


    //**********************************************************************************

    /// <summary>
    /// 折叠按钮点击
    /// </summary>
    
    // action
    public void OnBottomFoldBtnClicked()
    {
        

        // Fold state is read from bottomGroup only, and all five groups follow it.
        if (bottomGroup.isFloded)
        {
            bottomFoldBtnRotation.PlayReverse();
            bottomGroup.Flod(false);
            rightGroup.Flod(false);
            topGroup.Flod(false);
            leftGrup.Flod(false);
            equipOrnamnetGroup.Flod(false);
        }
        else
        {
            bottomFoldBtnRotation.PlayForward();
            bottomGroup.Flod(true);
            rightGroup.Flod(true);
            topGroup.Flod(true);
            leftGrup.Flod(true);
            equipOrnamnetGroup.Flod(true);
            // Folding also hides the combine group if it is showing.
            if (equipOrnamnetGroup.gameObject.activeInHierarchy) equipOrnamnetGroup.gameObject.SetActive(false);
        }
    }

    public void OnHeroBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/HeroPanel");
    }

    public void OnBagBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/UIBagPanel");
    }

    /// <summary>
    /// 穿戴按钮点击，不是真正打开穿戴界面
    /// </summary>
    public void OnEquipmentOrnamentCombineBtnClicked()
    {
        // Opening scales x from 0 to 1, and closing scales it from 1 to 0.
        Vector3 fromScale = equipOrnamnetGroup.gameObject.activeInHierarchy ? Vector3.one : new Vector3(0, 1, 1);
        Vector3 toScale = equipOrnamnetGroup.gameObject.activeInHierarchy ? new Vector3(0, 1, 1) : Vector3.one;
        VoidDelegate callback = null;

        // Only the closing animation gets a callback, which hides the group when the animation
        // ends.
        if (equipOrnamnetGroup.gameObject.activeInHierarchy)
        {
            callback = CloseCombineBtnGroup;
        }

        // Activated before animating, so the closing animation is visible and the callback hides
        // the group afterwards.
        equipOrnamnetGroup.gameObject.SetActive(true);

        // The animation is keyed by this component's instance ID, which OnDisable uses to stop it.
        UIAnimCenter.StartAnim(GetInstanceID(), launchAnimObj.transform, fromScale, toScale, CurveMethod.Scale_EastOut, 0.2f, callback, false);

    }

    void OnDisable()
    {
        UIAnimCenter.StopAnim(GetInstanceID());
    }

    void CloseCombineBtnGroup()
    {
        equipOrnamnetGroup.gameObject.SetActive(false);
    }

    public void OnEquipmentBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/EquipListPanel");
    }

    public void OnStoreBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/TotalShop");
    }

    public void OnTaskBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/TaskPanel");
    }

    /// <summary>
    /// 装饰品背包
    /// </summary>
    public void OnEnterOrnamentBagClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/OrnamentBagPanel");
    }

    public void OnMailBtnClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/MailPanel");
    }

    public void OnVipBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel", 0);
    }

    public void OnOperationActivityBtnClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/OperationActivity");
    }

    public void OnRankingBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/TotalRankingPanel");
    }

    public void OnGodBeastBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/PetPanel");
    }

    public void OnBettingBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/BettingPanel");
    }

    public void OnGrowthFundBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/GrowthFundPanel");
    }

    public void OnRechargeBtnClicked()
    {
        // The charge message is sent before the function check, whether or not recharge is open.
        ChargeCGMessage.CG_Open_Charge(true);

        // A closed function shows its localized click tip from the new-function template instead
        // of opening the panel.
        if (!RoleDataCenter.IsFunctionOpened((int)EmFunction.RELOAD_VIP))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmFunction.RELOAD_VIP, true);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips));
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
        }

    }

    public void OnFirstRechargeBtnClicked()
    {
        // Same pattern as recharge: the message is sent first, then the tip or the panel is chosen
        // by function state.
        ChargeCGMessage.CG_Open_First_Charge(true);

        if (!RoleDataCenter.IsFunctionOpened((int)EmFunction.FIRST_VIP))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmFunction.FIRST_VIP, true);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips));
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/FirstChargePanel");
        }


    }
    public void OnMonthCardBtnClicked()
    {
        if (!RoleDataCenter.IsFunctionOpened((int)EmFunction.YUEKA))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmFunction.YUEKA, true);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips));
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MonthCardPanel");
        }

    }

    public void OnRoleDetailBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/CharacterDetailsInfoPanel");
    }

    public void OnActivityBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/ActivityPanel");
    }

    public void OnDailyTaskClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/DailyTaskPanel");
    }

     public void OnMonthCardClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/MonthCardPanel");
    }

     public void OnTimeLimitedActivityBtnClick()
     {
         // A closed limited-recruit activity shows a tip and the panel does not open.
         bool bActOpen = OperationActivityDataCenter.IsActivityOpen(ActivityType.LIMIT_RECRUIT);

         if (!bActOpen)
         {
             UIPopTipsManager.PopText(StormLocalization.Get("limit_recruit_close"), true);
             return;
         }

        UIPanelManagerLocal.instance.OpenPanel("City/UILimitRecruitPanel");
     }

    public void OnCompetionBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionPanel");
    }

    public void OnFormationBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/FormationPanel");
    }

    public void OnInstanceBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/UIFbLevelPanel");
    }

    public void OnTreasureBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/TreasureUIPanel");
    }

    public void OnArmyBtnClicked()
    {
        // Sends only the club ID request; no panel is opened here.
        ClubCGMessage.CG_Get_Club_Id(true);
    }

    public void OnClubBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/RecruitUIpanel");
    }

    public void OnLvRedPacketClicked()
    {
        // The fee level request is sent, then the panel opens with the level red packet message
        // already held by OperationActivityDataCenter.
        ChargefeeCGMessage.CG_FeeLv_Info(true);
        UIPanelManagerLocal.instance.OpenPanel("City/UIRedPacketOpenPanel_spokesperson", CashRedPacketType.LevelRedPacket, OperationActivityDataCenter.lvRedPacketMsg);
    }

    public void OnSignInClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/SignInPanel");
    }

    public void OnStarPacketClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/UIRedPacket_star");
    }

    public void OnSendPacketClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/UIRedPacket_backmoney");
    }

#region for test
    public void OnTestBtnClicked()
    {
        // Starts a normal battle directly; testFunction, when assigned, is hidden in _OnOpen.
        Main.StartBattleScene(BattleType.NORMAL_BATTLE, 200000);
    }
#endregion
}
