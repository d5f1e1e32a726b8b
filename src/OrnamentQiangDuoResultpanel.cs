/*
 * Shows the result of a grab attempt. Each open resets the panel's state, reads a
 * GC_Grab_Result_Msg, adds up experience and currency into labels, fills the reward grid from the
 * cards and fragments in the message, and on close reopens City/OrnamentPickPanel. _OnOpen calls
 * InitUI and then SetShowDataFromServer. That method runs CheckIsGetSuiPian before
 * SetMoneyAndExpInfo and SetCardListInfo, because both of those read the fragment flags it sets.
 * The flags and the five-pick flag stay as they are until the next open, and they decide both the
 * fragment text and the argument passed to the pick panel on close.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using FengBao_StaticData;

/// <summary>
/// 抢夺饰品结果界面
/// </summary>
public class OrnamentQiangDuoResultpanel : UIPanelCtrlBase
{
    public UILabel labelExp;

    public UILabel labelMoney;

    public UILabel labelGetSuiPian;

    public UILabel labelPickTimes;

    public AwardGridCtrl gridAward;

    public UIScrollView gridView;

    //是否获得碎片
    private bool isGetSuiPian = false;

    //是否直接从卡片中获得碎片
    private bool isGetSuiPianInCard = false;

    //是否是抢夺饰品中的碎片
    private bool isQDSuiPian = false;

    private int moneyNum = 0;

    private int expNum = 0;

    //抽卡的列表，包含金币，钻石，卡片
    List<RewardData> cardItemList = new List<RewardData>();
    //是否是五连抽
    bool isPickFiveTimes = true;

    /// <summary>
    /// 初始化UI
    /// </summary>
    void InitUI()
    {
        // Every field is reset on each open, so flags, totals and list entries from an earlier
        // result cannot carry into the next one.
        isPickFiveTimes = true;
        isGetSuiPian = false;
        isGetSuiPianInCard = false;
        isQDSuiPian = false;
        cardItemList.Clear();
        moneyNum = 0;
        expNum = 0;
        labelExp.text = "0";
        labelGetSuiPian.text = string.Empty;
        labelMoney.text = "0";
    }

    protected override void _OnOpen(params object[] obj)
    {
        InitUI();

        // The first argument must be a GC_Grab_Result_Msg and the optional second a bool for five
        // picks. With only the message, a five pick is assumed. With no arguments or null, the
        // labels keep the zero values set by InitUI.
        if (obj != null)
        {
            if (obj.Length > 1)
            {
                SetShowDataFromServer((GC_Grab_Result_Msg)obj[0], (bool)obj[1]);
            }
            else if (obj.Length > 0)
            {
                SetShowDataFromServer((GC_Grab_Result_Msg)obj[0], true);
            }
        }
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public override void CloseClick()
    {
        base.CloseClick();
        if (isPickFiveTimes)
        {
            // After a five pick, the pick panel gets true only when no fragment was obtained by
            // either route. For example, a matching fragment found inside a card sets
            // isGetSuiPianInCard, and the panel then gets false. After any other pick it always
            // gets false.
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentPickPanel", new object[] { !(isGetSuiPian || isGetSuiPianInCard) });
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentPickPanel", new object[] { false });
        }
    }

    public void SetShowDataFromServer(GC_Grab_Result_Msg msg, bool isFivePick)
    {
        // Nothing is updated while the panel is inactive in the hierarchy, so the InitUI values
        // remain. The call order matters: the fragment flags must be set before the text and the
        // grid are built.
        if (gameObject.activeInHierarchy)
        {
            isPickFiveTimes = isFivePick;
            CheckIsGetSuiPian(msg);
            SetMoneyAndExpInfo(msg);
            SetCardListInfo(msg);
        }
    }

    void SetMoneyAndExpInfo(GC_Grab_Result_Msg msg)
    {
        expNum = 0;
        moneyNum = 0;

        // Adds up every reward list: PlayerExp goes into expNum, and Silver and Diamond go
        // together into one money figure. For example, 100 Silver plus 20 Diamond shows 120. Other
        // kinds are ignored here.
        foreach (RewardsList rl in msg.rewardsList)
        {
            foreach (RewardData data in rl.rewardDataList)
            {
                switch ((EItemType)data.rewardKind)
                {
                    case EItemType.PlayerExp:
                        expNum += data.rewardCount;
                        break;
                    case EItemType.Silver:
                    case EItemType.Diamond:
                        moneyNum += data.rewardCount;
                        break;
                    default:
                        break;
                }
            }
        }

        labelExp.text = expNum.ToString();
        labelMoney.text = moneyNum.ToString();

        // There are four text cases: fragment obtained or not, each for a five pick (named from
        // the current fragment item) or another pick (named from the current ornament's template).
        // The grade colour prefix is closed by [-]. If the needed data-centre object is null, the
        // label keeps its empty InitUI text.
        if (isGetSuiPian)
        {
            if (isPickFiveTimes)
            {
                if (OrnamentDataCenter.curQiangDuoSPItemVO != null)
                {
                    labelGetSuiPian.text = String.Format(StormLocalization.Get("Ornament_Get_Suipian"), MUtils.GetHeroQualityColor(
                        OrnamentDataCenter.curQiangDuoSPItemVO.grade) + StormLocalization.Get(OrnamentDataCenter.curQiangDuoSPItemVO.nameID) + "[-]");
                }
            }
            else
            {
                if (OrnamentDataCenter.curQiangDuoOrnamentInfo != null)
                {
                    labelGetSuiPian.text = String.Format(StormLocalization.Get("Ornament_Get_AllSuipian"), MUtils.GetHeroQualityColor(
                        OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.grade) + StormLocalization.Get(OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.nameID) + "[-]");
                }
            }
        }
        else
        {
            if (isPickFiveTimes)
            {
                labelGetSuiPian.text = StormLocalization.Get("Ornament_Not_Get_Suipian");
            }
            else
            {
                if (OrnamentDataCenter.curQiangDuoOrnamentInfo != null)
                {
                    labelGetSuiPian.text = String.Format(StormLocalization.Get("Ornament_Not_Get_AllSuipian"), MUtils.GetHeroQualityColor(
                        OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.grade) + StormLocalization.Get(OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.nameID) + "[-]");
                }
            }
        }
    }

    //设置抽卡得到的卡片信息
    public void SetCardListInfo(GC_Grab_Result_Msg msg)
    {
        RewardData data = null;
        // Builds the grid list with one entry per reward list that has a nonzero cardId and a
        // known card template. Each entry carries the card's item count, item id and item type.
        cardItemList.Clear();

        foreach (RewardsList rl in msg.rewardsList)
        {
            if (rl.cardId != 0)
            {
                CardTemplateVO tmp = CardTemplateVODataCenter.GetTemplateVO(rl.cardId, true);
                if (tmp != null)
                {
                    data = new RewardData();
                    data.rewardCount = tmp.itmeNum;
                    data.rewardId = tmp.itmeID;
                    data.rewardKind = tmp.itmeType;

                    cardItemList.Add(data);
                }
            }
        }

        //设置抽卡次数
        labelPickTimes.text = String.Format(StormLocalization.Get("Ornament_PickResult_Times"), cardItemList.Count);

        // When the fragment came through a reward list, one entry for the current fragment item is
        // appended with kind 14. Otherwise one entry is appended per id in msg.chipList. The list
        // is then reversed so the appended fragments lead; for example, cards A, B and fragment F
        // show as F, B, A. If the current fragment item is null, nothing is appended and the order
        // is not reversed.
        if (isQDSuiPian)
        {
            if (OrnamentDataCenter.curQiangDuoSPItemVO != null)
            {
                data = new RewardData();
                data.rewardCount = 1;
                data.rewardId = OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID;
                data.rewardKind = 14;

                cardItemList.Add(data);
                cardItemList.Reverse();
            }
        }
        else
        {
            foreach (int id in msg.chipList)
            {
                data = new RewardData();
                data.rewardCount = 1;
                data.rewardId = id;
                data.rewardKind = 14;

                cardItemList.Add(data);
            }

            cardItemList.Reverse();
        }

        gridAward.ShowAwards(cardItemList);
        // The scroll view is reset only after the grid has been filled with the new entries.
        gridView.ResetPosition();
    }

    /// <summary>
    /// 检测是否得到饰品碎片
    /// </summary>
    /// <param name="msg"></param>
    void CheckIsGetSuiPian(GC_Grab_Result_Msg msg)
    {
        // Status 14 or 15 settles the outcome directly: 14 sets isGetSuiPian, 15 clears it, and
        // neither marks a reward-list fragment. Otherwise every reward list is scanned. A matching
        // fragment in its reward data sets both isGetSuiPian and isQDSuiPian, while a matching
        // card sets only isGetSuiPianInCard.
        if (msg.status == 15 || msg.status == 14)
        {
            isGetSuiPian = msg.status == 14;
            isQDSuiPian = false;
        }
        else if (msg.rewardsList != null && msg.rewardsList.Count > 0)
        {
            foreach (RewardsList rl in msg.rewardsList)
            {
                if (HasSPInRewardList(rl.rewardDataList))
                {
                    isGetSuiPian = true;
                    isQDSuiPian = true;
                }

                if (HasSPInCard(rl.cardId))
                {
                    isGetSuiPianInCard = true;
                }
            }
        }
    }

    /// <summary>
    /// 卡片中是否有当前碎片
    /// </summary>
    /// <param name="cardId"></param>
    public static bool HasSPInCard(int cardId)
    {
        // A card counts only if its template has item type 14 and the ornament template for its
        // item id has the same ornamentsID as the current fragment item. A missing template, or no
        // current fragment item, gives false.
        CardTemplateVO cardTemp = CardTemplateVODataCenter.GetTemplateVO(cardId, true);
        if (cardTemp != null && cardTemp.itmeType == 14)
        {
            OrnamentsTemplateVO ornTemp = OrnamentsTemplateVODataCenter.GetTemplateVO(cardTemp.itmeID, true);
            if (ornTemp != null && OrnamentDataCenter.curQiangDuoSPItemVO != null &&
                OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID == ornTemp.ornamentsID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 物品列表或者装备列表是否有当前碎片
    /// </summary>
    /// <param name="rewardDataList"></param>
    public static bool HasSPInRewardList(List<RewardData> rewardDataList)
    {
        // Returns true at the first entry of kind 14 whose rewardId equals the current fragment
        // item's ornamentsID. An empty list, or no current fragment item, gives false.
        foreach (RewardData data in rewardDataList)
        {
            if (data.rewardKind == 14 &&
                OrnamentDataCenter.curQiangDuoSPItemVO != null &&
                OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID == data.rewardId)
            {
                return true;
            }
        }

        return false;
    }
}
