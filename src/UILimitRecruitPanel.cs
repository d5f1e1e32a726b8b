/*
 * Panel for the limited-recruit event. On open it registers five data callbacks and asks the
 * server for the event detail. ShowDetail caches that reply in showLimitRecruitDetailMsg.
 * UpdateRank, GetScore, RefreshScoreBox, SelectHero and the button handlers all read that cached
 * message, so they depend on the detail having arrived. Callbacks are removed on close, the hero
 * model is released on close and pause, and it is shown again on resume.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;

public class UILimitRecruitPanel : UIPanelCtrlBase
{
    public UILimitRecruitItemCtrl recruitCtrl;
    public List<UILimitRecruitRewardRankRewardDetail> rankRewardList;
    public UISuperGrid rankScoreGrid;
    public GameObject rankScoreGo;
    public UILimitRecruitRankScoreDetail selfRankScoreDetail;
    public List<UILimitRecruitScoreBoxDetail> boxScoreList;
    public UISlider scoreValue;
    public UICountDownTimer countDownTimer;
    public GameObject leftHeroBtn;
    public GameObject rightHeroBtn;
    public UISprite expSprit;
    public UILabel heroName;
    /// <summary>
    /// Index into the detail message's heroId list; SelectHero resets it to 0 when it is out of
    /// range.
    /// </summary>
    private int curSelectHeroIndex = 0;
    /// <summary>
    /// Null until ShowDetail runs; later replies patch its score and claimed-reward list in place.
    /// </summary>
    private GC_Show_LimitRecruitDetail_Msg showLimitRecruitDetailMsg;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // Each data type registered here is unregistered in _OnClose with the same handler.
        DynamicDataCenter.RequestData(EmDataType.LimitRecruitShowDetail, ShowDetail, true);
        DynamicDataCenter.RequestData(EmDataType.LimitRecruitUpdateRank, UpdateRank, true);
        DynamicDataCenter.RequestData(EmDataType.LimitRecruitGetScore, GetScore, true);
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_SHOW, RecruitShow, true);
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_HERO, RecruitHero, true);
        curSelectHeroIndex = 0;
        // Requests the event detail; the reply drives ShowDetail.
        ActivityCGMessage.CG_Show_LimitRecruitDetail(true);

    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.LimitRecruitShowDetail, ShowDetail);
        DynamicDataCenter.RemoveCallBack(EmDataType.LimitRecruitUpdateRank, UpdateRank);
        DynamicDataCenter.RemoveCallBack(EmDataType.LimitRecruitGetScore,GetScore);
        DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_SHOW, RecruitShow);
        DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_HERO, RecruitHero);
        DisplayModelManager.Release();
    }
    protected override void _OnResume()
    {       
        base._OnResume();
        // Shows the hero model again, since _OnPause released it.
        SelectHero();
    }
    protected override void _OnPause()
    {
        base._OnPause();
        DisplayModelManager.Release();
    }
    void ShowDetail(params object[] paras)
    {
        if (paras == null || paras.Length <= 0)
        {
            return;
        }
        showLimitRecruitDetailMsg = paras[0] as GC_Show_LimitRecruitDetail_Msg;
        //rankRewardList
        if (rankRewardList != null)
        {
            // Fills one slot per reward row and hides spare slots; localization keys are numbered
            // from 1 by slot position.
            for (int i = 0; i < rankRewardList.Count; i++)
            {
                if (i < showLimitRecruitDetailMsg.limitRecruitRankRewardList.Count)
                {
                    rankRewardList[i].gameObject.SetActive(true);
                    rankRewardList[i].SetInfo(showLimitRecruitDetailMsg.limitRecruitRankRewardList[i], "Limit_recruit_rank_reward_content_" + (i + 1));
                }
                else
                {
                    rankRewardList[i].gameObject.SetActive(false);
                }
            }
        }
        selfRankScoreDetail.SetInfo(showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean);
        RefreshRankScore(showLimitRecruitDetailMsg.limitRecruitRankList);
        RefreshScoreBox(showLimitRecruitDetailMsg.limitRecruitScoreRewardList,showLimitRecruitDetailMsg.rewardScoreIdList, showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean.score);
        //计算倒计时
        long time = showLimitRecruitDetailMsg.endTime - SystemDataCenter.GetServerTime();
        countDownTimer.StartCountDown(time, this.gameObject, "endTimer", UICountDownTimer.TimerType.SystemTime, 0,null);
        countDownTimer.SetShowTimeFunc(ShowTimeLabel);
        SelectHero();

    }

    //更新排名
    void UpdateRank(params object[] paras)
    {
        if (paras == null || paras.Length <= 0)
        {
            return;
        }
        GC_Update_LimitRecruitRank_Msg msg = paras[0] as GC_Update_LimitRecruitRank_Msg;
        selfRankScoreDetail.SetInfo(msg.limitRecruitMyRankInfoBean);
        RefreshRankScore(msg.limitRecruitRankRewardList);
        // Copies the new score into the cached detail, so the box states and the slider use it.
        // The box list and claimed IDs stay as they were.
        showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean.score = msg.limitRecruitMyRankInfoBean.score;
        RefreshScoreBox(showLimitRecruitDetailMsg.limitRecruitScoreRewardList, showLimitRecruitDetailMsg.rewardScoreIdList, showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean.score);
    }

    //领取积分
    void GetScore(params object[] paras)
    {
        if (paras == null || paras.Length <= 0)
        {
            return;
        }
        GC_Update_LimitRecruitGetScore_Msg msg = paras[0] as GC_Update_LimitRecruitGetScore_Msg;
        // Adding the claimed ID makes that box show as Opened on the refresh below.
        showLimitRecruitDetailMsg.rewardScoreIdList.Add(msg.scoreId);
        RefreshScoreBox(showLimitRecruitDetailMsg.limitRecruitScoreRewardList, showLimitRecruitDetailMsg.rewardScoreIdList, showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean.score);
    }

    /// <summary>
    /// 招募展示
    /// </summary>
    /// <param name="paras"></param>
    public void RecruitShow(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
        recruitCtrl.SetData();
    }


    /// <summary>
    /// 发送招募英雄信息
    /// </summary>
    /// <param name="paras"></param>
    public void RecruitHero(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
        // Requests the detail again after a recruit, so rank and score refresh, then opens the
        // result panel with the message.
        ActivityCGMessage.CG_Show_LimitRecruitDetail(true);
        GC_Hero_Recruit_Msg msg = (GC_Hero_Recruit_Msg)paras[0];        
        UIPanelManagerLocal.instance.OpenPanel("City/RecruitResultUIpanel", msg);
    }

    //刷新排行
    public void RefreshRankScore(List<LimitRecruitRankBean> list)
    {
        // A null or empty list leaves the grid showing its previous entries.
        if (list == null || list.Count == 0)
        {
            return;
        }
        rankScoreGrid.SetInfoList<LimitRecruitRankBean>(list, rankScoreGo, false, false);
    }

    /// <summary>
    /// 刷新宝箱
    /// </summary>
    /// <param name="boxList"></param>
    /// <param name="selfSocre"></param>
    public void RefreshScoreBox(List<LimitRecruitScoreRewardBean> boxList, List<int> openedBoxId, int selfSocre)
    {
        // If there are more boxes than slots, nothing is refreshed.
        if (boxList.Count > boxScoreList.Count)
        {
            return;
        }
        List<LimitRecruitScoreBoxInfo> scoreInfoList = new List<LimitRecruitScoreBoxInfo>();
        foreach (var item in boxList)
        {
            LimitRecruitScoreBoxInfo info = new LimitRecruitScoreBoxInfo();
            info.limitRecruitScoreRewardBean = item;
            info.activityId = showLimitRecruitDetailMsg.activityId;
            // Status order: a claimed box is Opened, then a score at or above the threshold gives
            // CanOpen, else close.
            if (IsScoreBoxOpen(item.scoreId,openedBoxId))
            {
                info.status = BoxStaus.Opened;
            }
            else if (selfSocre >= item.score)
            {
                info.status = BoxStaus.CanOpen;
            }
            else
            {
                info.status = BoxStaus.close;
            }
            scoreInfoList.Add(info);
        }
        //假设n个物品，位置分时把进度条分成n段（设定每段持续时间相同，设定界面位置为正比关系）
        List<float> segmentPercentList = new List<float>();
        // Usable bar width, reduced by 40.
        float totalWidth = expSprit.localSize.x - 40;
        for (int i = 0; i < boxList.Count; i++)
        {
            // Equal segments: 4 boxes give 0.25, 0.5, 0.75 and 1.0, and each box sits at the end
            // of its segment.
            float x = ((float)(i + 1) / boxList.Count);
            segmentPercentList.Add(x);
        }
        // All slots are hidden here; SetInfo activates each slot that is used.
        foreach (var item in boxScoreList)
        {
            item.gameObject.SetActive(false);
        }
        for (int j = 0; j < scoreInfoList.Count; j++)
        {
            boxScoreList[j].SetInfo(scoreInfoList[j]);
            float posX = totalWidth * segmentPercentList[j];
            boxScoreList[j].transform.localPosition = new Vector3(posX, 0, 0);
        }
        //设置长度
        float lastPercent = 0;
        float lastScore = 0;
        // Segments the score fully passed are filled whole, and the segment containing the score
        // is filled in proportion. With thresholds 100, 200, 400 and a score of 300, the result is
        // 2/3 + (1/3)×(100/200) ≈ 0.833. A score equal to a threshold fills exactly to that box,
        // and a score above every threshold gives 1.
        for (int i = 0; i < scoreInfoList.Count; i++)
        {           
            if (selfSocre > boxList[i].score)
            {
                lastPercent = segmentPercentList[i];
            }
            else
            {
                float percent = (segmentPercentList[i] - lastPercent) * ((selfSocre - lastScore) / (boxList[i].score - lastScore));                
                lastPercent += percent;
                break;
            }
            lastScore = boxList[i].score;
        }
        scoreValue.value = lastPercent;
    }

    /// <summary>
    /// 积分宝箱是否开启
    /// </summary>
    /// <param name="scoreId"></param>
    /// <param name="openedBoxId"></param>
    /// <returns></returns>
    public bool IsScoreBoxOpen(int scoreId,List<int> openedBoxId)
    {
        return openedBoxId.Contains(scoreId);
    }

    public void ShowTimeLabel(long time, UILabel timeLabel)
    {
        // Splits milliseconds into days, hours, minutes and seconds; 90061000 shows as "1天
        // 01:01:01".
        long Days = time / (1000 * 60 * 60 * 24);
        long Hours = (time % (1000 * 60 * 60 * 24)) / (1000 * 60 * 60);
        long Minutes = (time % (1000 * 60 * 60)) / (1000 * 60);
        long Seconds = (time % (1000 * 60)) / 1000;
        timeLabel.text = string.Format("{0}天 {1:00}:{2:00}:{3:00}",Days, Hours, Minutes, Seconds);
    }

    /// <summary>
    /// 选择并显示新的英雄相关信息
    /// </summary>
    public void SelectHero()
    {
        // Both arrows start hidden; the checks below enable them only when a hero list is present.
        leftHeroBtn.SetActive(false);
        rightHeroBtn.SetActive(false);
        if (showLimitRecruitDetailMsg == null)
        {
            return;
        }
        if (showLimitRecruitDetailMsg.heroId == null || showLimitRecruitDetailMsg.heroId.Count == 0)
        {
            return;
        }
        if (curSelectHeroIndex < 0 || curSelectHeroIndex >= showLimitRecruitDetailMsg.heroId.Count)
        {
            curSelectHeroIndex = 0;
        }
        //当选择为0，则显示右按钮
        if (curSelectHeroIndex == 0)
        {
            leftHeroBtn.SetActive(false);
            rightHeroBtn.SetActive(true);
        }
        if (showLimitRecruitDetailMsg.heroId.Count == 1)
        {
            leftHeroBtn.SetActive(false);
            rightHeroBtn.SetActive(false);
        }
        if (curSelectHeroIndex > 0 && curSelectHeroIndex < showLimitRecruitDetailMsg.heroId.Count - 1)
        {
            leftHeroBtn.SetActive(true);
            rightHeroBtn.SetActive(true);
        }
        //当选择是最后一个，显示左按钮
        if (curSelectHeroIndex > 0 && curSelectHeroIndex == showLimitRecruitDetailMsg.heroId.Count - 1)
        {
            leftHeroBtn.SetActive(true);
            rightHeroBtn.SetActive(false);
        }

        //让UI层已经保存到的英雄ID同步到数据中心一份，供其他地方使用
        OperationActivityDataCenter.LimitRecruitHeroId = showLimitRecruitDetailMsg.heroId[curSelectHeroIndex];
        HeroTemplateVO heroTemplateVo = HeroTemplateVODataCenter.GetTemplateVO(showLimitRecruitDetailMsg.heroId[curSelectHeroIndex], true);
        if (heroTemplateVo == null)
        {
            return;
        }
        heroName.text = StormLocalization.Get(heroTemplateVo.nameType);
        //在英雄招募结果界面打开期间不能显示模型，不然模型会盖住界面
        if (UIPanelManagerLocal.instance.panelMap.ContainsKey("City/RecruitResultUIpanel"))
        {
            UIPanelCtrlBase temp = UIPanelManagerLocal.instance.panelMap["City/RecruitResultUIpanel"];
            if (MUtils.IsActive(temp.transform))
            {
                return;
            }
        }
        DisplayModelManager.ShowModel(heroTemplateVo.model, true, EmModelDisplayType.LimitRecruitHeroDisplayInfo);
    }

    public void OnHelpBtnClick()
    {
        string output = StormLocalization.Get("limit_recruit_help");
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", output);
    }

    public void OnRwardDetailClick()
    {
        // Fills the help text with one line for each rank reward row.
        string output = string.Format(StormLocalization.Get("RewardRanking_help"), GetRewardText(showLimitRecruitDetailMsg.limitRecruitRankRewardList));
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", output);
    }

    string GetRewardText(List<LimitRecruitRankRewardBean> beanList)
    {
        StringBuilder resultBuilder = new StringBuilder();
        for (int i = 0; i < beanList.Count; i++)
        {
            LimitRecruitRankRewardBean bean = beanList[i];
            bool isSingle = false;
            //排名名次区间或具体名次           
            string rankText;
            string colorS = string.Empty;
            // A minRank not below maxRank is shown as the single rank minRank.
            if (bean.minRank >= bean.maxRank)
            {
                isSingle = true;
            }
            if (isSingle)
            {
                rankText = bean.minRank.ToString();
            }
            else
            {
                //Eg：1 ~ 2名
                rankText = string.Format("{0}~{1}", bean.minRank, bean.maxRank);
            }
            //奖励信息

            StringBuilder nameSB = new StringBuilder();
            if (bean.rewardList.Count > 0)
            {
                // Each reward is written as "name*count ", and the text colour comes from the
                // first reward's grade.
                for (int j = 0; j < bean.rewardList.Count; j++)
                {
                    CommonItemInfoBundle commonInfo = MaterialOriginPanel.GetCommonItemInfo(bean.rewardList[j].rewardKind, bean.rewardList[j].rewardId);
                    nameSB.Append(commonInfo.myName + "*" + bean.rewardList[j].rewardCount.ToString() + " ");
                    //取第一个物品的颜色显示
                    if (j == 0)
                    {
                        colorS = MUtils.GetHeroQualityColor(commonInfo.grade);
                    }
                }
            }

            string localization;
            // Rows after the third reuse the third key. The format receives the rank text, the
            // reward names and the colour.
            if (i < 3)
            {
                localization = "Limit_recruit_rank_reward_content_" + (i + 1);
            }
            else
            {
                localization = "Limit_recruit_rank_reward_content_3";
            }

            resultBuilder.Append(string.Format(StormLocalization.Get(localization), rankText, nameSB.ToString(),colorS) + " \n");
        }
        return resultBuilder.ToString();
    }

    /// <summary>
    /// 技能属性
    /// </summary>
    public void OnSkillBtnClick()
    {
        // Uses the hero currently selected in the cached detail message.
        UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", 1, showLimitRecruitDetailMsg.heroId[curSelectHeroIndex]);
    }

    public void OnPvpPlayBtnClick()
    {
        int heroId = showLimitRecruitDetailMsg.heroId[curSelectHeroIndex];
        ActivityCGMessage.CG_Activity_Pvp(heroId,true);
    }

    public void OnLeftHeroBtnClick()
    {
        curSelectHeroIndex--;
        // Clamps at 0, then redraws the arrows and model.
        if (curSelectHeroIndex < 0 || curSelectHeroIndex >= showLimitRecruitDetailMsg.heroId.Count)
        {
            curSelectHeroIndex = 0;
        }
        SelectHero();
    }

    public void OnRightHeroBtnClick()
    {
        curSelectHeroIndex++;
        // Clamps at the last index, then redraws the arrows and model.
        if (curSelectHeroIndex < 0 || curSelectHeroIndex >= showLimitRecruitDetailMsg.heroId.Count)
        {
            curSelectHeroIndex = showLimitRecruitDetailMsg.heroId.Count - 1;
        }
        SelectHero();
    }
}
