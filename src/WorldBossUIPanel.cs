/*
 * World boss screen. Opening it closes the award and rank sub-panels, requests the boss list,
 * registers ShowBossDetailInfo with DynamicDataCenter for WORLDBOSS_INFO and asks for ranking type
 * 1; closing it removes that callback and releases the displayed model. ShowBossDetailInfo redraws
 * the boss, buff, attempt and purchase widgets from WorldBossDataCenter.worldBossInfo and caches
 * the templates that the fight and buy handlers check later. Ranking replies arrive through
 * RefreshRankInfoList, which fills the grid for type 1 and opens rankPanel for any other type.
 */
using System.Collections.Generic;
using UnityEngine;

//世界BOSS界面
public class WorldBossUIPanel : UIPanelCtrlBase
{
	public UIImageCtrl imgBuffIcon;//buff Icon
	public WorldBossBuffItem worldBossBuffItem;//世界boss buffItem
    public UILabel lblBossName;//boss姓名
    public UIImageCtrl imgBossType;//boss类型图片
    public UISlider varSlider; //boss血量slider;

    public UILabel lblRemainBlood; //boss剩余血量
    public UITexture bossImg; //boss图片
    public UIImageCtrl imgBossDes; //boss描述
    public UILabel lblFightTime; //可战斗时间
    public UILabel lblTodayCanFightTimes; // 今天可攻击次数

    public GameObject objCanFightPanel;
    
    //购买次数
    public UILabel lblBuyFightTimes; //可购买次数
    public UIButton btnBuyTimes; //购买按钮
    public UILabel lblBuyTimesDiamond; //购买次数所需钻石数量
    public GameObject objBuyTimesDiamond;//购买次数所需钻石数量parent

    public GameObject objBuyFightTimesPanel;

    public UIButton btnFight;//进入战斗按钮
    public UILabel lblMyRank; //我的排名
    public UILabel lblCurrentHarm; //我的当前伤害

    public UISuperGrid gridRank; //排行榜
    public GameObject prefabRankItem; //排行榜prefab
    public UILabel lblNoRank;  //没有排名的label 

    /// <summary>
    /// Reused across refreshes; cleared and refilled each time.
    /// </summary>
    List<BossRankData> harmRankData; //伤害排行榜数据

    /// <summary>
    /// Holds the list from the last ranking reply whose type was not 1.
    /// </summary>
    List<BossRole> preBossRankMsg; //上次排名消息
    public WorldBossAwardPanel awardPanel;
    public WorldBossRankPanel rankPanel;

    //配置表相关
    GC_Get_BossList_Msg bossData;
    WorldBossTemplateVO bossTempVO;
    HeroTemplateVO bossHeroTempVO;
    constantTemplateVO constantVO;
    VipPrivilegeTemplateVO vipTmpl;
    WorldBossBuy worldBossBuyVO;
    /// <summary>
    /// True when the boss data carries a non-zero rolebuffid; it decides whether the buff detail
    /// can open.
    /// </summary>
    private bool isBuffTriggered;

    #region 面板界面代码
    /// <summary>
    /// Sub-panels are closed first so that each opening starts on the main view.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        awardPanel.ClosePanel();
        rankPanel.ClosePanel();
        RequestDataFromDataCenter(true);
        BossCGMessage.CG_Get_BossRanking(1);
    }

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
        //将模型隐藏，避免在登陆页面仍然可见
        bossImg.GetComponent<UITexture>().shader = Shader.Find("Unlit/Transparent Colored");
        DisplayModelManager.Release();
    }

    //向数据中心获取数据
    private void RequestDataFromDataCenter(bool active)
    {
        // true registers the callback and false removes the same delegate, so open and close must
        // pair up.
        if (active)
        {
            BossCGMessage.CG_Get_BossList();
            DynamicDataCenter.RequestData(EmDataType.WORLDBOSS_INFO, ShowBossDetailInfo, true);

        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.WORLDBOSS_INFO, ShowBossDetailInfo);
        }
    }

	//预选buff详细
	public void OnIconClicked()
	{
        // Without a triggered buff, a tip shows the trigger window instead, with the constant
        // divided by 1000 before formatting.
        if (!this.isBuffTriggered)
        {
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("只有在boss刷新后的{0}时间内击杀可触发"), MUtils.GetTimeString(StaticDataCenter.GetConstVO().worldbossbufftime / 1000)), true);
            return;
        }

		worldBossBuffItem.gameObject.SetActive (true);
	}
    #endregion

    #region 界面中各个组件的显示
    //显示boss详细信息
    private void ShowBossDetailInfo(params object[] obj)
    {
        // Returns before touching any widget when no boss info has arrived yet.
        bossData = WorldBossDataCenter.worldBossInfo;
        if (bossData == null)
        {
            return;
        }

        bossTempVO = WorldBossTemplateVODataCenter.GetTemplateVO(bossData.code);
        // Without a template, the buff, model, name and type widgets keep their previous contents.
        if (bossTempVO != null)
        {
            isBuffTriggered = (bossData.rolebuffid != 0);
            imgBuffIcon.SetColor(isBuffTriggered ? Color.white : Color.gray);
			worldBossBuffItem.SetBuffData (bossTempVO.playerskill, bossData.getbuffsurplustime, bossData.buffrole, isBuffTriggered);

            DisplayModelManager.ShowModel(bossTempVO.model, false, EmModelDisplayType.WorldBossModelDisplayInfo);

            lblFightTime.text = bossData.statusexplain;
            imgBossType.SetImage(bossTempVO.bosstype);
            bossHeroTempVO = HeroTemplateVODataCenter.GetTemplateVO(bossTempVO.bossID);

            if (bossHeroTempVO != null)
            {
                lblBossName.text = StormLocalization.Get(bossHeroTempVO.nameType);
            }
        }

        constantVO = StaticDataCenter.GetConstVO();

        vipTmpl = RoleDataCenter.GetVipPrivilegeTemplateVo();

        // The attempt counter is refreshed only when both the constants and the VIP template
        // exist.
        if (constantVO != null && vipTmpl != null)
        {
            //剩余攻击次数
            lblTodayCanFightTimes.text = string.Format("{0}/{1}", bossData.surplustimes, constantVO.worldBossBattleCount);
        }

        // Status 1 hides the HP display and both buttons. Status 2 shows HP and either the fight
        // button or the buy panel, depending on remaining attempts. Any other status leaves these
        // widgets as they were.
        switch (bossData.status)
        {
            case 1: //boss未开启
                {
                    varSlider.gameObject.SetActive(false);
                    lblRemainBlood.gameObject.SetActive(false);
                    //将模型隐藏，避免在登陆页面仍然可见
                    bossImg.GetComponent<UITexture>().shader = Shader.Find("Unlit/Transparent Colored");
                    btnFight.gameObject.SetActive(false);
                    btnBuyTimes.gameObject.SetActive(false);
                    objCanFightPanel.SetActive(true);
                    objBuyFightTimesPanel.SetActive(false);

                }
                break;
            case 2: //boss存活
                {
                    varSlider.gameObject.SetActive(true);
                    lblRemainBlood.gameObject.SetActive(true);

                    float remainHp = bossData.hp * 100 / bossData.maxhp;
                    // A percentage that comes out as 0 while hp is still positive is shown as 1%,
                    // so the label reads 0% only at zero health.
                    if (remainHp == 0 && bossData.hp > 0)
                    {
                        remainHp = 1;
                    }
                    lblRemainBlood.text = string.Format("{0}%", remainHp.ToString());

                    varSlider.value = (float)bossData.hp / bossData.maxhp;

                    bossImg.GetComponent<UITexture>().shader = Shader.Find("Unlit/Transparent Colored");

                    if (bossData.surplustimes > 0) //剩余攻击次数大于0
                    {
                        btnFight.gameObject.SetActive(true);
                        btnBuyTimes.gameObject.SetActive(false);
                        objCanFightPanel.SetActive(true);
                        objBuyFightTimesPanel.SetActive(false);
                    }
                    else
                    {
                        btnFight.gameObject.SetActive(false);
                        btnBuyTimes.gameObject.SetActive(true);
                        objCanFightPanel.SetActive(false);
                        objBuyFightTimesPanel.SetActive(true);
                        // The price row for the next purchase is looked up by vipbuytimes + 1, so
                        // after two purchases the third row's price is shown. It is displayed only
                        // while the VIP allowance exceeds purchases made.
                        worldBossBuyVO = WorldBossBuyDataCenter.GetTemplateVO(bossData.vipbuytimes + 1);
                        if (worldBossBuyVO != null && vipTmpl != null && vipTmpl.bossBuyCount > bossData.vipbuytimes)
                        {
                            lblBuyTimesDiamond.text = worldBossBuyVO.price.ToString();
                            objBuyTimesDiamond.SetActive(true);
                        }
                        else
                        {
                            lblBuyTimesDiamond.text = string.Empty;
                            objBuyTimesDiamond.SetActive(false);
                        }
                        if (vipTmpl != null)
                        {
                            // Remaining purchases over the allowance: an allowance of 5 with 2
                            // bought reads 3/5.
                            lblBuyFightTimes.text = string.Format("{0}/{1}", vipTmpl.bossBuyCount - bossData.vipbuytimes, vipTmpl.bossBuyCount);
                            btnBuyTimes.isEnabled = (vipTmpl.bossBuyCount > bossData.vipbuytimes);
                        }
                        else
                        {
                            btnBuyTimes.isEnabled = false;
                        }
                    }
                }
                break;
            default:
                break;
        }
        lblCurrentHarm.text = MUtils.FormatNumber(bossData.hurt);
        // A rank of 0 or above 100 shows a localized text instead of a number.
        lblMyRank.text = (bossData.ranking == 0 || bossData.ranking > 100) ? StormLocalization.Get("WorldBoss_Rank_Up100") : bossData.ranking.ToString();
    }

    //点击战斗
    public void OnFightBtnClicked()
    {
        // The cached attempt count is decremented before the battle request is sent; the counter
        // label is not redrawn here.
        if (null != bossData)
        {
            if (bossData.surplustimes > 0)
            {
                bossData.surplustimes -= 1;
                PvpDataCenter.pvpType = EmPVPType.WorldBoss;
                BossCGMessage.CG_Boss_battle(bossData.key);
            }
            else
            {
                MUtils.ShowNotice(StormLocalization.Get("WorldBoss_Remain_FightTimes_NotEnough"));
            }
        }
    }

    //点击购买次数
    public void OnBuyFightTimesClicked()
    {
        // Needs worldBossBuyVO from an earlier ShowBossDetailInfo that reached the buy branch, and
        // no attempts left. With too few diamonds, the material-origin panel opens for diamonds
        // instead of sending the purchase.
        if (bossData != null && worldBossBuyVO != null && bossData.surplustimes <= 0)
        {
            if (vipTmpl != null && vipTmpl.bossBuyCount - bossData.vipbuytimes > 0)
            {
                if (RoleDataCenter.roleInfoData.roleResBean.diamond < worldBossBuyVO.price)
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
                }
                else
                {
                    BossCGMessage.CG_Buy_BattleCount();
                }
       
            }
            else
            {
                MUtils.ShowNotice(StormLocalization.Get("WorldBoss_Remain_BuyFightTimes_NotEnough"));
            }
        }
    }

    #region 排行榜显示
    //刷新排行榜
    public void RefreshRankInfoList(GC_Get_BossRanking_Msg msg)
    {
        // Type 1 is the list requested on open; any other type replaces preBossRankMsg and opens
        // rankPanel with it.
        if (msg.ranktype == 1)
        {
            RefreshRankGrid(msg.roleList);
        }
        else
        {
            preBossRankMsg = msg.roleList;
            rankPanel.OpenPanel(preBossRankMsg);
        }
    }

    //刷新伤害排行榜
    public void RefreshRankGrid(List<BossRole> rankMsg)
    {
        // Old rows are cleared before the empty check, so a null or empty list leaves the grid
        // empty with the no-rank label shown.
        gridRank.ClearObjList();

        if (null == rankMsg || rankMsg.Count == 0)
        {
            lblNoRank.gameObject.SetActive(true);
            return;
        }
        else
        {
            lblNoRank.gameObject.SetActive(false);
        }

        if (null == harmRankData) harmRankData = new List<BossRankData>();
        harmRankData.Clear();

        foreach (var item in rankMsg)
        {
            BossRankData itemData = new BossRankData();
            itemData.rankInfo = item;
            harmRankData.Add(itemData);
        }
        gridRank.SetInfoList<BossRankData>(harmRankData, prefabRankItem);
    }
    #endregion

    #region button Event
    //点击查看上次排名
    public void OnBtnLastRankClicked()
    {
        // Requests ranking type 2; RefreshRankInfoList sends any type other than 1 to rankPanel.
        BossCGMessage.CG_Get_BossRanking(2);
    }

    //帮助按钮点击事件
    public void OnHelpBtnClicked()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel",
            StormLocalization.Get("WorldBossHelp"));
    }

    //伤害排行按钮点击事件
    public void OnHarmRankBtnClicked()
    {
        // Opens the award panel only after boss data has been loaded.
        if (bossData != null)
        {
            awardPanel.OpenPanel();
        }
    }

    //调整阵容
    public void OnChangeTeamBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/ArenaLineUpPanel");
    }
    #endregion
    #endregion
}
