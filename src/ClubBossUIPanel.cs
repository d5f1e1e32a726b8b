/*
 * Drives the club boss screen: the boss model, health, top damage ranks, remaining fights and a
 * strip of five level labels. The player can drag between boss levels, fight the current boss, buy
 * extra fights and open the reward and rank views. Opening subscribes three data-center callbacks
 * and requests boss info. Closing unsubscribes them, stops the state blink and clears the club
 * boss data. ShowBossDetailInfo stores the template for the server's current boss level. Drags and
 * clicks compare curShowLv with that level to treat a boss as killed, fightable or locked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FengBao_StaticData;

public class ClubBossUIPanel : UIPanelCtrlBase
{
    public UILabel lblBossName;//Boss名字
    public UILabel lblBossLv;//Boss的LV
    public UISlider varSlider;
    public UILabel lblRemainBlood;//基于变异滑动条的剩余血量数值显示

    /// <summary>
    /// Indices 0 to 2 hold the first, second and third names. Index 3 holds the player's own rank
    /// and is hidden when that rank is 0 or below.
    /// </summary>
    public UILabel[] top3Ranks;//伤害前三的排行名称和第四名的排行和伤害

    /// <summary>
    /// Five labels. UpdateLVData reorders this array on every move so that slot i sits at x = -180
    /// + 90 * i, which puts slot 2 in the middle.
    /// </summary>
    public UILabel[] lblLVs;//中间显示的可以挑战Boss的等级
    public UILabel lblTodayCanFightTimes;//今日剩余可挑战次数
    public UILabel lblRewardContent;
    public UILabel lblNoRanks;

    public ClubBossStateUI bossFightTipState;//Boss可战斗状态显示

    public ClubBossDragUI dragClubBoss;//军团boss战模型拖动脚本挂载物体，用于向上箭头点击拖动
    public ClubBossDragUI dragClubBoss1;//军团boss战模型拖动脚本挂载物体，用于向下箭头点击拖动和BOSS模型点击

    public ClubBossRewardUIPanel bossRewardPanel;//军团boss战奖励预览页面
    public ClubBossRankUIPanel bossRankPanel;

    /// <summary>
    /// Template for the server's current boss level, not necessarily the one on display. Other
    /// levels are compared against its bossLv.
    /// </summary>
    private ArmyBossTemplateVO curArmyBossTmpVO;
    private constantTemplateVO constantVO;
    /// <summary>
    /// Price row for the next fight purchase, looked up by the number of purchases already made
    /// plus one.
    /// </summary>
    private ArmyBossBuyTemplateVO armyBossBuyVO;


    /// <summary>
    /// Assigned in Awake, so it refers to whichever panel instance awoke last.
    /// </summary>
    public static ClubBossUIPanel instance;

    /// <summary>
    /// Level currently on display. It is set at the end of UpdateBossInfo and is the base for drag
    /// moves and reward lookups.
    /// </summary>
    [HideInInspector]
    public int curShowLv = 1;//当前显示的Boss等第

    #region Life Cycle
    void Awake() {
        instance = this;
    }
    protected override void _OnOpen(params object[] obj)
    {
        RequestDataFromDataCenter(true);
        DisplayModelManager.ShowModel(-1, false, EmModelDisplayType.ArmyBossModelDisplayInfo);
    }
    protected override void _OnClose()
    {
        DisplayModelManager.Release();
        RequestDataFromDataCenter(false);
    }

    void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            constantVO = StaticDataCenter.GetConstVO();
            //退出后在打开交互时，曾经显示过的伤害排行在第二次显示时应为更新后数据：
            ClubbossCGMessage.CG_Get_Club_BossInfo();//军团BOSS简洁信息
            // Each callback subscribed here is removed in the inactive branch, which _OnClose
            // runs.
            DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_INFOLIST, ShowBossDetailInfo);//军团BOSS详细信息
            DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_BUYCOUNT, BuyFightCountCallBack);//购买BOSS战斗次数
            DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_REWARDLIST, UpdateRewardList);//军团BOSS可领取奖励列表
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_INFOLIST, ShowBossDetailInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_BUYCOUNT, BuyFightCountCallBack);
            DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_REWARDLIST, UpdateRewardList);
            if (bossFightTipState != null)
            {
                bossFightTipState.CallInvoke();
            }
            // Runs after the callbacks are removed and the blink is stopped.
            ClubBossDataCenter.instance.RemoveAllData();
        }
    }
    #endregion

    void Start()
    {
        // Both drag areas report drags to DragClubBoss. Only dragClubBoss1 also reports taps,
        // which go to ClickBoss.
        if (dragClubBoss != null)
        {
            dragClubBoss.mCallBack = DragClubBoss;
        }

        if (dragClubBoss1 != null) {
            dragClubBoss1.mCallBack = DragClubBoss;
            dragClubBoss1.mClickCallBack = ClickBoss;
        }
         
    }

    void DragClubBoss(bool isSucc, int direc)
    {
        if (isSucc)
        {
            // A positive direction moves one level up and a negative one moves one level down; 0
            // does nothing. MoveBoss ignores any target level outside the template range.
            if (direc > 0)
            {
                MoveBoss(curShowLv + 1, direc);
            }
            else if (direc < 0)
            {
                MoveBoss(curShowLv - 1, direc);
            }
        }
    }

    void ClickBoss()
    {
        if (ClubBossDataCenter.clubBossInfo == null)
            return;
        // A shown level below the server level counts as already killed, so a dialog offers to
        // move on. Its confirm callback, NextBoss, is passed by string name.
        if (curShowLv < ClubBossDataCenter.clubBossInfo.lv)
        {
            //弹窗提示击杀下一个BOSS：

            UIPanelManagerGlobal.instance.OpenPanel("Global/UILogPanel", StormLocalization.Get("Club_BossAlreadyKill"), gameObject, "NextBoss", string.Empty);
        }
        else if (curShowLv > ClubBossDataCenter.clubBossInfo.lv)
        {
            //弹窗提示请先击杀当前军团Boss
            UIPopTipsManager.PopText(StormLocalization.Get("Club_BossKillLastToKillThis"));
        }
        else
        {
            //可战斗：
            if (ClubBossDataCenter.clubBossInfo.surplustimes > 0)
            {
                // With fights left, the PvP type is set to world boss before the battle request is
                // sent for the server's level. With none left, the buy-fights flow runs instead.
                PvpDataCenter.pvpType = EmPVPType.WorldBoss;
                ClubbossCGMessage.CG_ClubBoss_battle(ClubBossDataCenter.clubBossInfo.lv);
            }
            else
            {
                CheckBuyFightCount();
            }
        }
    }

    void NextBoss()
    {
        Debug.Log("-----------------NextBoss--------------------");
        // Dragging is locked while the death animation plays. UpdateBossInfo unlocks it again when
        // the next level is shown.
        dragClubBoss1.canMove = false;
        StartCoroutine(dragClubBoss1.MoveDeathBoss(delegate()
        {
            MoveBoss(curShowLv + 1, 1);
        }));
    }

    protected override void _OnResume()
    {
        base._OnResume();
        // Resuming shows the server's current level again. UpdateBossInfo resets curShowLv to that
        // level, but the level strip is not rebuilt and keeps its labels.
        if (curArmyBossTmpVO != null)
        {
            UpdateBossInfo(curArmyBossTmpVO);
        }
    }

    #region Update Data From DataCenter
    /// <summary>
    /// UI更新Boss交互信息
    /// </summary>
    /// <param name="obj"></param>
    void ShowBossDetailInfo(params object[] obj)
    {
        if (ClubBossDataCenter.clubBossInfo == null)
            return;
        curArmyBossTmpVO = ArmyBossTemplateVODataCenter.GetTemplateVO(ClubBossDataCenter.clubBossInfo.lv);
        if (curArmyBossTmpVO != null)
        {
                // Example: after 2 purchases this reads price row 3, the price of the next
                // purchase.
                armyBossBuyVO = ArmyBossBuyTemplateVODataCenter.GetTemplateVO(ClubBossDataCenter.clubBossInfo.vipbuytimes + 1);
                if (constantVO != null)
                    this.lblTodayCanFightTimes.text = string.Format("{0}/{1}", ClubBossDataCenter.clubBossInfo.surplustimes, constantVO.armyBOSSNum);

                UpdateTop3Data();
                // Passing true rebuilds all five level labels around the server's level.
                UpdateBossInfo(curArmyBossTmpVO, true);
        }
    }

    /// <summary>
    /// 显示伤害前三的排行：
    /// </summary>
    void UpdateTop3Data()
    {
        // The no-ranking label appears only when there is no first-place name. The second and
        // third names do not affect it.
        bool needShowNoRanking = true;
        if (ClubBossDataCenter.clubBossInfo != null)
        {
            if (ClubBossDataCenter.clubBossInfo.name1 != null && ClubBossDataCenter.clubBossInfo.name1.Length > 0)
            {
                top3Ranks[0].text = string.Format("[ffd535]{0}[-]{1}", StormLocalization.Get("General_First"), ClubBossDataCenter.clubBossInfo.name1);
                needShowNoRanking = false;
            }
            else
            {
                top3Ranks[0].text = string.Empty;
            }

            if (ClubBossDataCenter.clubBossInfo.name2 != null && ClubBossDataCenter.clubBossInfo.name2.Length > 0)
            {
                top3Ranks[1].text = string.Format("[ffd535]{0}[-]{1}", StormLocalization.Get("General_Second"), ClubBossDataCenter.clubBossInfo.name2);
            }
            else
            {
                top3Ranks[1].text = string.Empty;
            }

            if (ClubBossDataCenter.clubBossInfo.name3 != null && ClubBossDataCenter.clubBossInfo.name3.Length > 0)
            {
                top3Ranks[2].text = string.Format("[ffd535]{0}[-]{1}", StormLocalization.Get("General_Third"), ClubBossDataCenter.clubBossInfo.name3);
            }
            else
            {
                top3Ranks[2].text =string.Empty;
            }
        }

        if (lblNoRanks.gameObject.activeSelf != needShowNoRanking) {
            lblNoRanks.gameObject.SetActive(needShowNoRanking);
        }

        if (ClubBossDataCenter.clubBossInfo.rank > 0)
        {
            if (!top3Ranks[3].gameObject.activeSelf) {
                top3Ranks[3].gameObject.SetActive(true);
            }
            top3Ranks[3].text = string.Format("[ffd535]{0}:{1}[-]", StormLocalization.Get("ClubWorldBoss_MyRank"), ClubBossDataCenter.clubBossInfo.rank);

        }
        else
        {
            top3Ranks[3].gameObject.SetActive(false);
        }
    }

    void UpdateBossInfo(ArmyBossTemplateVO template, bool needUpdateLv = false)
    {
        // The old model is destroyed before the new one is shown, and both drag areas are
        // unlocked, which NextBoss relies on.
        DisplayModelManager.DestoryModel();

        if (dragClubBoss != null)
        {
            dragClubBoss.canMove = true;
        }

        if (dragClubBoss1 != null)
        {
            dragClubBoss1.canMove = true;
        }

        DisplayModelManager.ShowModel(template.model, false, EmModelDisplayType.ArmyBossModelDisplayInfo);

        int lv = template.bossLv;
        if (needUpdateLv)
        {
            UpdateLVData(0, lv);
        }

        // Only the server's current level shows the name, level, health and can-fight state. Lower
        // levels show as already fought and higher levels as locked, and both are grayed.
        if (lv == curArmyBossTmpVO.bossLv)
        {
            HeroTemplateVO heroTmp = HeroTemplateVODataCenter.GetTemplateVO(template.heroId);
            if (heroTmp != null)
            {
                lblBossName.text = StormLocalization.Get(heroTmp.nameType);
            }
            lblBossLv.text = string.Format("LV.{0}", lv);

            bossFightTipState.SetState(ClubBossStateUI.BossState.EState_CanFight, curArmyBossTmpVO.bossLv);
            lblRemainBlood.gameObject.SetActive(true);
            varSlider.gameObject.SetActive(true);

            // The health percentage is hp * 100 / template.hp. If the result is 0 while hp is
            // still above 0 (for example 50 hp left out of a large total), it is shown as 1, so a
            // living boss never reads 0%.
            float frac = ClubBossDataCenter.clubBossInfo.hp * 100 / template.hp;
            if (frac == 0 && ClubBossDataCenter.clubBossInfo.hp > 0)
                frac = 1;
     
            lblRemainBlood.text = frac + "%";
            
            //进入Boss战界面，从服务器口中得到是BOSS剩余的血量，需要除以其总血量
            varSlider.value = (float)ClubBossDataCenter.clubBossInfo.hp / (float)template.hp;
            
            // Run as a coroutine because it first waits for the end of the frame to reach the
            // newly shown model.
            StartCoroutine(SetCurModelGray(false));
        }
        else
        {
            lblBossName.text = string.Empty;
            lblBossLv.text = string.Empty;

            if (lv < curArmyBossTmpVO.bossLv)
            {
                bossFightTipState.SetState(ClubBossStateUI.BossState.EState_HadFight, curArmyBossTmpVO.bossLv);
            }
            else
            {
                bossFightTipState.SetState(ClubBossStateUI.BossState.EState_LowLevel, curArmyBossTmpVO.bossLv);

            }

            lblRemainBlood.gameObject.SetActive(false);
            varSlider.gameObject.SetActive(false);
            StartCoroutine(SetCurModelGray(true));
        }
        // Assigned last, so the next drag or reward lookup starts from the level just shown.
        curShowLv = lv;
    }

    /// <summary>
    /// 更新LVS的数据
    /// </summary>
    /// <param name="direc">1=右移，-1=左移，，0 =初始化 </param>
    void UpdateLVData(int direc, int lv)
    {
        // A move down rotates the array right. The label in slot 4 becomes slot 0, and its x is
        // set to -180 first so it does not jump visibly; its text is set by the range rules below.
        if (direc == -1)
        {
            //这一句主要是为了防止跳动：
            lblLVs[4].transform.localPosition = new Vector3(-180, 0, 0);

            UILabel temp = lblLVs[4];
            for (int i = 4; i > 0; --i)
            {
                lblLVs[i] = lblLVs[i - 1];
            }
            lblLVs[0] = temp;
        }
        else if (direc == 1)
        {
            // A move up rotates the array left. The old slot 0 label becomes slot 4, which the
            // range rules below give the text lv + 2 where in range.
            UILabel temp = lblLVs[0];
            for (int i = 0; i < 4; ++i)
            {
                lblLVs[i] = lblLVs[i + 1];
            }
            lblLVs[4] = temp;
        }
        else
        {
            // Direction 0 fills all five labels from lv - 2 to lv + 2. Example: lv 5 gives LV.3
            // through LV.7.
            lblLVs[0].text = "LV." + (lv - 2);
            lblLVs[1].text = "LV." + (lv - 1);
            lblLVs[2].text = "LV." + (lv);
            lblLVs[3].text = "LV." + (lv + 1);
            lblLVs[4].text = "LV." + (lv + 2);
        }

        // The slots are placed 90 units apart, from x = -180 to 180.
        for (int i = 0; i < 5; ++i)
        {
            lblLVs[i].transform.localPosition = new Vector3(-180 + i * 90, 0, 0);
        }

        // Blanks labels beyond the ends coded here. lv 1 blanks slots 0 and 1, and lv 2 blanks
        // slot 0. lv 30 or above blanks slots 3 and 4, and lv 29 blanks slot 4. The other branches
        // rewrite the edge slots that a rotation has brought in.
        if (lv <= 2)
        {
            if (lv <= 1)
            {
                lblLVs[0].text =string.Empty;
                lblLVs[1].text = string.Empty;
            }
            else
            {
                lblLVs[0].text = string.Empty;
                lblLVs[4].text = "LV." + (lv + 2);
            }
        }
        else if (lv >= 29)
        {
            if (lv >= 30)
            {
                lblLVs[3].text = string.Empty;
                lblLVs[4].text = string.Empty;
            }
            else
            {
                lblLVs[3].text = "LV." + (lv + 1);
                lblLVs[4].text = string.Empty;
                lblLVs[0].text = "LV." + (lv - 2);
            }
        }
        else
        {
            lblLVs[0].text = "LV." + (lv - 2);
            lblLVs[4].text = "LV." + (lv + 2);
        }
    }

    IEnumerator SetCurModelGray(bool gray)
    {
        // Waits for the end of the frame. If the model object is still null, the coroutine starts
        // itself again, so it retries every frame until the model exists.
        yield return new WaitForEndOfFrame();
        GameObject modelObj = DisplayModelManager.instance.showModelCtrl.modelObj;
        if (modelObj != null)
        {
            // _IsGray is set to 2 for gray and 0 for normal on the first material of each active
            // skinned and plain mesh renderer under the model.
            float value = 0;
            if (gray)
            {
                value = 2;
            }

            Transform groupRoot = modelObj.transform;
            Renderer[] renderersA = groupRoot.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (Renderer r in renderersA)
                r.materials[0].SetFloat("_IsGray", value);
            Renderer[] renderersB = groupRoot.GetComponentsInChildren<MeshRenderer>();
            foreach (Renderer r in renderersB)
                r.materials[0].SetFloat("_IsGray", value);
            //设置置灰
            if (gray)
            {
                // Graying also deactivates the model's particle systems. Ungraying instead adds a
                // ModelPose and starts pose 'A'.
                ParticleSystem[] particles = groupRoot.GetComponentsInChildren<ParticleSystem>();
                foreach (ParticleSystem p in particles)
                {
                    p.gameObject.SetActive(false);
                }
            }
            else
            {
                ModelPose pos = modelObj.AddComponent<ModelPose>();
                pos.StartModelPos('A');
            }
        }
        else {
            StartCoroutine(SetCurModelGray(gray));
        }
    }

    /// <summary>
    /// UI更新Boss交互信息（Direct:-1:左移，1:右移）
    /// </summary>
    void MoveBoss(int lv, int direc)
    {
        // Rejects levels below 1 or above the template array length, so drags past either end are
        // ignored.
        if (lv <= 0 || lv > ArmyBossTemplateVODataCenter.instance.array.Length)
        {
            return;
        }

        ArmyBossTemplateVO newBossVo;
        // The current-level template is reused rather than looked up again.
        if (lv == curArmyBossTmpVO.bossLv)
        {
            newBossVo = curArmyBossTmpVO;
        }
        else
        {
            newBossVo = ArmyBossTemplateVODataCenter.GetTemplateVO(lv);
        }

        if (newBossVo != null)
        {
            UpdateBossInfo(newBossVo);
            // UpdateBossInfo runs first, so curShowLv already holds the new level when
            // UpdateRewardList recomputes the reward text.
            UpdateLVData(direc, lv);

            UpdateRewardList();
        }
    }


    void BuyFightCountCallBack(params object[] paras)
    {
        // Runs when a fight purchase result arrives. It shows the success tip and refreshes the
        // remaining/total fights text.
        if (constantVO != null) {
            UIPopTipsManager.PopText(StormLocalization.Get("ShopBuySuccess"));
            lblTodayCanFightTimes.text = string.Format("{0}/{1}", ClubBossDataCenter.clubBossInfo.surplustimes, constantVO.armyBOSSNum);
        }
    }

    void UpdateRewardList(params object[] paras)
    {
        // Shows the claim text when the displayed level has new rewards and the view-rewards text
        // otherwise. It refreshes the reward panel only if that panel is open.
        if (ClubBossDataCenter.instance.HasNewRewardByLv(curShowLv) > 0)
        {
            lblRewardContent.text = StormLocalization.Get("WordBoss_Icon_Award");
        }
        else
        {
            lblRewardContent.text = StormLocalization.Get("Club_LookReward");
        }
        if (bossRewardPanel.gameObject.activeSelf)
        {
            bossRewardPanel.Show(curShowLv);
        }
    }
    #endregion
    #region Buttons Click
    void CheckBuyFightCount()
    {
        // Remaining purchases are the VIP allowance minus purchases already made. Example: an
        // allowance of 5 with 3 bought leaves 2, so buying continues. If there are too few
        // diamonds for the price, the diamond source panel opens instead of the confirm dialog.
        // That dialog's confirm calls SurebuyChallege by name.
        if (ClubBossDataCenter.instance.CanBuyCountByVipLv(RoleDataCenter.roleInfoData.roleInfoBean.vipLv)- ClubBossDataCenter.clubBossInfo.vipbuytimes > 0)
        {
            if (RoleDataCenter.roleInfoData.roleResBean.diamond < armyBossBuyVO.price)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("City/UIDailyBuyChallege", armyBossBuyVO.price, gameObject, "SurebuyChallege", 1);
            }
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("WorldBoss_Remain_BuyFightTimes_NotEnough"));
        }
    }

    void SurebuyChallege() {
        ClubbossCGMessage.CG_ClubBoss_Buy_BattleCount();
    }

    public void ClickAddFightCount()
    {
        // Guards against use before the boss details arrive, because CheckBuyFightCount reads both
        // clubBossInfo and the price row.
        if (ClubBossDataCenter.clubBossInfo == null || curArmyBossTmpVO == null)
        {
            return;
        }
        CheckBuyFightCount();
    }
    /// <summary>
    /// 点击伤害排行按钮，打开世界Boss排行页面
    /// </summary>
    public void ClickRank_Damage()
    {
        ClubbossCGMessage.CG_Get_Club_BossRanking();
    }
    /// <summary>
    /// 点击军团排行按钮，打开当前军团Boss的排行
    /// </summary>
    public void ClickRank_Army()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/TotalRankingPanel",ERankingType.ArmyBossRanking);
    }
    #endregion

    public void ClickHelp() {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel",StormLocalization.Get("WorldBossHelp"));   
    }

    public void OnChangeTeamBtnClicked() {
        UIPanelManagerLocal.instance.OpenPanel("City/FormationPanel");
    
    }

    /// <summary>
    /// 点击军团BOSS击杀奖赏预览按钮
    /// </summary>
    public void ClickGetReward() {
        // Activated before Show so that later reward updates, which refresh only an active panel,
        // also reach it.
        bossRewardPanel.gameObject.SetActive(true);
        bossRewardPanel.Show(curShowLv);
    }
}
