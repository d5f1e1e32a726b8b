/*
 * A chat widget with three views. A middle strip shows the latest world or club message and
 * collapses into a small window after five seconds. A big window lists world, club or red-packet
 * messages by tab. curStatus holds the current view. RefreshPanel acts on it and runs again on new
 * chat data and after each big-window slide. OnBgClick switches between the big window and the
 * smaller views. OnItemClick decides whether to open the chat input, a buy panel or a recharge
 * prompt.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 使用喇叭界面
/// </summary>

public class UseHornSlideTab : MonoBehaviour
{
    /// <summary>
    /// SmallToMiddleWindow is a passing state. RefreshPanel plays the expand animation and changes
    /// it to MiddleWindow.
    /// </summary>
    public enum TabStatus
    {
        BigWindow = 0,
        MiddleWindow = 1,
        SmallWindow = 2,
        SmallToMiddleWindow = 3,
    }

    /// <summary>
    /// -1 means no tab has been applied, so any selection id is treated as a change.
    /// </summary>
    private int curTabIndex = -1;
    public GameObject bigGrayMask;
    public GameObject bigWindow;
    public UISuperGrid grid;
    public GameObject itemPerfab;
    public UIImageCtrl itemIcon;
    public UITabCtrl tabCtrl;

    public GameObject middleWindow;
    public UILabel singleWorldOut;
    public GameObject newRedPacketTip;


    public GameObject smallWindows;

    public Vector3 bigWindowStartPos;
    public Vector3 bigWidowEndPos;
    public float animationTime;
    public TabStatus curStatus;
    #region interface
    void OnDisable()
    {
        UIAnimCenter.StopAnim(GetInstanceID());
    }
    public virtual void OnOpen(params object[] obj)
    {
        this.gameObject.SetActive(true);
        // Opening in the passing state makes RefreshPanel play the strip's expand animation.
        curStatus = TabStatus.SmallToMiddleWindow;
        RefreshPanel();
        // Reset before selecting a tab, so the chosen tab always differs from curTabIndex.
        curTabIndex = -1;
        if (Main.IsInClub())
        {
            tabCtrl.SelectTab(1);
        }
        else
        {
            tabCtrl.SelectTab(0);
        }
        // The club tab is shown only when the role has a club.
        tabCtrl.cellList[1].gameObject.SetActive(RoleDataCenter.roleInfoData.roleInfoBean.clubId > 0);
        DynamicDataCenter.RequestData(EmDataType.UseHornContent, OnReceiveWorldOut, true);

        CommonItemInfoBundle commInfo = MaterialOriginPanel.GetCommonItemInfo(8, StaticDataCenter.GetConstVO().worldoutid);
        itemIcon.SetImage(commInfo.iconID);
    }
    public virtual void OnClose()
    {
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.UseHornContent, OnReceiveWorldOut);
    }
    #endregion

    public void RefreshPanel()
    {
        switch(curStatus)
        {
            case TabStatus.SmallWindow:
                RefreshNoWindow();
                smallWindows.SetActive(true);
                break;
            case TabStatus.SmallToMiddleWindow:
                RefreshNoWindow();
                middleWindow.SetActive(true);
                curStatus = TabStatus.MiddleWindow;
                // Grows the strip from zero width to full size. RefreshSmallWindow runs when the
                // animation ends.
                UIAnimCenter.StartAnim(GetInstanceID(), middleWindow.transform, new Vector3(0f, 1f, 1f), Vector3.one, CurveMethod.Scale_EastIn, animationTime, RefreshSmallWindow);
                break;
            case TabStatus.MiddleWindow:
                RefreshSmallWindow();
                break;
            case TabStatus.BigWindow:
                RefreshBigWindow();
                break;
        }
    }

    private void RefreshNoWindow()
    {
        smallWindows.SetActive(false);
        bigWindow.SetActive(false);
        middleWindow.SetActive(false);
        bigGrayMask.SetActive(false);
    }

    public void RefreshSmallWindow()
    {
        WorldOut lastWorldOut = null;
        // In the city the latest world message is shown, elsewhere the latest club message. An
        // empty list falls back to the default text.
        if (Main.IsInCity())
        {
            if(SystemDataCenter.worldChatList.Count > 0)
            {
                lastWorldOut = SystemDataCenter.worldChatList[SystemDataCenter.worldChatList.Count - 1];
            }
        }
        else
        {
            if (SystemDataCenter.clubChatList.Count > 0)
            {
                lastWorldOut = SystemDataCenter.clubChatList[SystemDataCenter.clubChatList.Count - 1];
            }
        }
        if(lastWorldOut != null)
        {           
            // Content is cut to twice hornLengthMax.
            string showStr = MUtils.TruncateString(lastWorldOut.content, StaticDataCenter.GetConstVO().hornLengthMax * 2);
            singleWorldOut.text = string.Format(StormLocalization.Get("UseHorn_single_talk"), lastWorldOut.name, showStr);
            // The red-packet tip shows when the message carries a non-zero giftKey.
            newRedPacketTip.SetActive(lastWorldOut.giftKey != 0);
        }
        else
        {
            singleWorldOut.text = StormLocalization.Get("UseHorn_DesDefault");
            newRedPacketTip.SetActive(false);
        }
        // Each call schedules one more collapse five seconds later.
        this.Invoke("CloseSmallWindow", 5f);
    }

    private void CloseSmallWindow()
    {
        // Collapses only while the strip is still the middle view and fully expanded. Opening the
        // big window meanwhile cancels the effect.
        if(curStatus == TabStatus.MiddleWindow && middleWindow.transform.localScale == Vector3.one)
        {
            UIAnimCenter.StartAnim(GetInstanceID(), middleWindow.transform, Vector3.one, new Vector3(0f, 1f, 1f), CurveMethod.Scale_EastIn, animationTime, DisableSmallWindow);
        }
    }

    /// <summary>
    /// Runs after the collapse animation and leaves only the small window visible.
    /// </summary>
    private void DisableSmallWindow()
    {
        RefreshNoWindow();
        smallWindows.SetActive(true);
    }

    public void RefreshBigWindow()
    {       
        List<WorldOut> temList = new List<WorldOut>();
        // Tab 0 shows world chat, tab 1 club chat and tab 2 red packets. Viewing the club tab
        // clears the new-club-message flag. Any other index gives an empty list.
        if(curTabIndex == 0)
        {
            temList.AddRange(SystemDataCenter.worldChatList);
        }
        else if(curTabIndex == 1)
        {
            temList.AddRange(SystemDataCenter.clubChatList);
            SystemDataCenter.hasNewClubMsg = false;
        }
        else if (curTabIndex == 2)
        {
            temList.AddRange(SystemDataCenter.redPacketList);
        }

        grid.SetInfoList<WorldOut>(temList, itemPerfab, true, true);
        // Selects the last entry in the list when there is one.
        if(grid.itemInfoCount > 0)
        {
            grid.SelectItem(grid.itemInfoCount - 1);
        }
    }

    public void OnTabSelected(int selectId)
    {
        if(selectId == curTabIndex)
        {
            return;
        }
        curTabIndex = selectId;
        // A tab change rebuilds the list only while the big window is open. Otherwise the index is
        // only stored for the next expand.
        if(curStatus == TabStatus.BigWindow)
        {
            RefreshBigWindow();
        }
    }

    public void OnReceiveWorldOut(params object[] paras)
    {
        // New data is handled according to the current view. In the middle view this refreshes the
        // strip and schedules another collapse.
        RefreshPanel();
    }

    public void OnItemClick()
    {
        // Tab 1 opens club chat. Other tabs go through world checks in order: free chats, then
        // owned horns, then the shop's buy limit.
        if(curTabIndex == 1)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/UseHornPanel", EmTalkMsgType.Club);
        }
        else
        {
            constantTemplateVO constVO = constantTemplateVODataCenter.GetTemplateVO(1);
            if (constVO.freetalknum > 0 && SystemDataCenter.freeChatTimes > 0)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/UseHornPanel", EmTalkMsgType.World);
            }
            else
            {
                CommonItemInfoBundle commInfo = MaterialOriginPanel.GetCommonItemInfo(8, constVO.worldoutid);
                if(commInfo.ownCount > 0)
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/UseHornPanel", EmTalkMsgType.World);
                }
                else
                {
                    ShopData data = ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, commInfo.itemID);
                    if (data == null)
                    {
                        Debug.LogError("未获取到喇叭的商店信息");
                        return;
                    }
                    int canBuyNum = data.GetCanBuyNum();

                    //可以买
                    if (canBuyNum == -1 || canBuyNum > 0)
                    {
                        UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", commInfo.itemID, EmVipPriVilege.HornBuyTimes);
                    }
                    else
                    {
                        MUtils.ShowNotice(StormLocalization.Get("UseHorn_BuyTip"), () =>
                        {
                            UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
                        }, null);
                    }   
                }
            }
        }
    }

    public void OnBgClick()
    {
        smallWindows.SetActive(false);
        // Middle, small and passing views expand into the big window. The big window collapses
        // back.
        switch(curStatus)
        {
            case TabStatus.MiddleWindow:
            case TabStatus.SmallWindow:
            case TabStatus.SmallToMiddleWindow:
                SpreadOut();
                break;
            case TabStatus.BigWindow:
                SpreadIn();
                break;
        }
    }

    private void SpreadOut()
    {
        smallWindows.SetActive(false);
        middleWindow.SetActive(false);
        bigWindow.SetActive(true);
        // The status is set before the slide, so the RefreshPanel callback builds the big list for
        // the current tab.
        curStatus = UseHornSlideTab.TabStatus.BigWindow;
        SpredWindowAnim(bigWindowStartPos, bigWidowEndPos, RefreshPanel);
        bigGrayMask.SetActive(true);
    }

    private void SpreadIn()
    {
        // With SmallWindow set, the callback after the slide hides the big window and shows the
        // small one.
        curStatus = UseHornSlideTab.TabStatus.SmallWindow;
        bigGrayMask.SetActive(false);
        SpredWindowAnim(bigWidowEndPos, bigWindowStartPos, RefreshPanel);
    }

    private void SpredWindowAnim(Vector3 tempFrom, Vector3 tempTo, VoidDelegate tempCallBack)
    {
        // Moves the big window between the two points over animationTime, under the same animation
        // key that OnDisable stops.
        UIAnimCenter.StartAnim(GetInstanceID(), bigWindow.transform, tempFrom, tempTo, CurveMethod.Pos_EaseIn, animationTime, tempCallBack);
    }

    
}
