/*
 * Shows a reward list five entries at a time. _OnOpen takes the list, an optional tip string and
 * an optional receiver/method pair, then shows the first page. OnClick calls OnCloseClick, which
 * clears the page, replays a scale-in animation on the grid and shows the next five, calling
 * CloseClick once nothing is left. On close the panel sends the stored message to the receiver,
 * raises a guide event and stops its effect and animation. The static helpers fill the shared
 * static rewardList by merging or appending entries, and ShowList opens this panel with that list.
 */
using System.Collections.Generic;
using UnityEngine;
public class CommonRewardPanel : UIPanelCtrlBase
{
    // 通用奖励界面
    // 显示奖励列表
    // 一次显示5个奖励，通过点任意地方关闭，会继续显示下5个，直到显示完全部的奖励
    public AwardGridCtrl awardCtrl;
    public UILabel labelTipText;
    public Transform awardListRoot;
    /// <summary>
    /// Local Y given to awardListRoot when no tip is shown; awardListHeightWithNonEmptyTip is used
    /// when one is.
    /// </summary>
    public float awardListHeightWithEmptyTip;
    public float awardListHeightWithNonEmptyTip;
    public UIParticleEffect titleEffect;
    /// <summary>
    /// Set only when at least four open parameters are given; gets closeMsgHandleFunc through
    /// SendMessage in _OnClose.
    /// </summary>
    private GameObject closeMsgReceiver;
    private string closeMsgHandleFunc;

    /// <summary>
    /// Number of the next page to show, where page n covers entries 5n to 5n+4 of allRewardList.
    /// </summary>
    private int awardIndex;
    private List<RewardData> allRewardList;
    private List<RewardData> curRewardList;

    /// <summary>
    /// Parameters are read by position, so a caller must pass the reward list even when it only
    /// wants to set later parameters.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        titleEffect.Play();
        if (obj == null || obj.Length == 0)
        {
            Debug.LogError("CommonRewardPanel: no open parameters");
            return;
        }

        allRewardList = new List<RewardData>();
        curRewardList = new List<RewardData>();

        // para 1: 
        //        RewardData of rewards or RewardItemData
        //        at least 1(can be empty) entries.
        if (obj.Length >= 1)
        {
            allRewardList = obj[0] as List<RewardData>;
            awardIndex = 0;
            // Fills curRewardList with page 0 and then advances awardIndex, so the first click
            // shows page 1.
            CheckCurRewardList();
            awardIndex++;

            awardCtrl.ShowAwards(curRewardList);
        }

        // para 2: 
        //       text to show below the reward list, could be empty
        bool hasTip = false;
        // hasTip becomes true only when the label exists and the second parameter is a non-null
        // string; it picks which of the two heights awardListRoot gets.
        if (labelTipText != null)
        {
            if (obj.Length >= 2)
            {
                var tip = (string)obj[1];
                if (tip != null)
                {
                    labelTipText.gameObject.SetActive(true);
                    labelTipText.text = tip;
                    hasTip = true;
                }
                else
                    labelTipText.gameObject.SetActive(false);
            }
            else
                labelTipText.gameObject.SetActive(false);
        }

        if (hasTip)
        {
            awardListRoot.transform.localPosition = new Vector3(0, awardListHeightWithNonEmptyTip, 0);
        }
        else
        {
            awardListRoot.transform.localPosition = new Vector3(0, awardListHeightWithEmptyTip, 0);
        }

        // para 3 & 4: 
        //       closeOpMsgReceiver: gameobject
        //       closeOpMsgFuncName: string
        // if not not set, msg "closeOpMsgFuncName" with no argument is sent out via closeOpMsgReceiver:SendMessage() function
        if (obj.Length >= 4)
        {
            // The receiver and method name are read only as a pair; with exactly three parameters
            // both are cleared, so no message is sent on close.
            closeMsgReceiver = obj[2] as GameObject;
            closeMsgHandleFunc = (string)obj[3];
        }
        else
        {
            closeMsgReceiver = null;
            closeMsgHandleFunc = null;
        }

        titleEffect.Play();
    }

    protected override void _OnClose()
    {
        if (curRewardList != null)
        {
            curRewardList.Clear();
        }

        // DontRequireReceiver keeps Unity from logging an error when no component on the receiver
        // has the named method.
        if (closeMsgReceiver != null)
            closeMsgReceiver.SendMessage(closeMsgHandleFunc, SendMessageOptions.DontRequireReceiver);

        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
        titleEffect.Stop(false);
        // Stops the scale animation that OnCloseClick starts under this same instance ID, in case
        // the panel closes mid-animation.
        UIAnimCenter.StopAnim(GetInstanceID());
    }

    void OnClick()
    {
        OnCloseClick();
    }

    /// <summary>
    /// Appends at most five entries, starting at awardIndex * 5. With 12 rewards, index 0 adds 0–4,
    /// index 1 adds 5–9, index 2 adds 10–11 and index 3 adds none. It only appends, so callers
    /// clear curRewardList first.
    /// </summary>
    private void CheckCurRewardList()
    {
        for (int i = awardIndex * 5; i < allRewardList.Count; i++)
        {
            if (i < 5 * (awardIndex + 1))
                curRewardList.Add(allRewardList[i]);
            else
                break;
        }
    }

    public void OnCloseClick()
    {
        curRewardList.Clear();
        // Scales the award grid from zero to full size over 0.2 seconds, so each new page pops in.
        UIAnimCenter.StartAnim(GetInstanceID(),
                                            awardCtrl.transform, new Vector3(0, 0, 0),
                                               Vector3.one,
                                               CurveMethod.Scale_EastOut,
                                               0.2f,
                                               null,
                                               false);
        CheckCurRewardList();
        if (curRewardList.Count > 0)
        {
            awardIndex ++;
            awardCtrl.ShowAwards(curRewardList);
        }
        else
        {
            // The page came back empty, so every reward has been shown and the panel closes.
            CloseClick();
        }
    }

    /// <summary>
    /// 清空列表
    /// </summary>
    public static void Clear()
    {
     rewardList.Clear();   
    }

    /// <summary>
    /// 往列表里加一条新奖励项(可进行合并)
    /// </summary>
    /// <param name="itemType">奖励物品类型，可以是EmBagType里定义的BagType，也可以是 XXXDefine里定义的大类型，例如 ItemDefine.ITEM_KIND_USABLE</param>
    /// <param name="itemID">奖励物品的模板ID</param>
    /// <param name="itemCount">奖励物品的数量</param>
    public static void AddItem(int itemType, int itemID, int itemCount)
    {
        // An itemType of 0 is dropped without adding anything.
        if (itemType == 0)
        {
            return;
        }

        // Entries with the same kind and ID are merged by adding to the existing count. Adding
        // kind 3, ID 7, count 2 and then kind 3, ID 7, count 5 leaves one entry with count 7.
        foreach (var item in rewardList)
        {
            if (item.rewardKind == itemType && item.rewardId == itemID)
            {
                // exist, add to
                item.rewardCount += itemCount;
                return;
            }
        }

        var newItem = new RewardData();
        newItem.rewardKind = itemType;
        newItem.rewardId = itemID;
        newItem.rewardCount = itemCount;
        rewardList.Add(newItem);
    }

    /// <summary>
    /// Unlike AddItem, this always appends, so the same item can appear more than once.
    /// </summary>
    public static void NewItem(int itemType, int itemID, int itemCount)
    {
        if (itemType == 0)
        {
            return;
        }

        var newItem = new RewardData();
        newItem.rewardKind = itemType;
        newItem.rewardId = itemID;
        newItem.rewardCount = itemCount;
        rewardList.Add(newItem);
    }


    public static void NewItem(RewardData data)
    {
        if (data == null)
        {
            return;
        }

        rewardList.Add(data);
    }

    /// <summary>
    /// A title is passed as the second open parameter, so _OnOpen shows it in labelTipText and
    /// moves the list to the tip height.
    /// </summary>
    public static void ShowList(string title = null)
    {
        if (title == null)
        {
            UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", rewardList);
        }
        else
        {
            UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", rewardList, title);
        }
    }

    //////////////////////
    //快捷方法直接添加奖励列表用于显示
    //////////////////////

    public static List<RewardData> rewardList = new List<RewardData>();
}
