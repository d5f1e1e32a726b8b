/*
 * Shows one reward icon, and a grid of them. AwardCtrl fills its UIIconCtrl from either a
 * RewardData or a LotteryRewardInfo through MaterialOriginPanel.GetCommonItemInfo. A click goes
 * either to installed callbacks or to an item tooltip. It can also play a fly-to-bag animation and
 * passes press and drag on to the scroll view that encloses its own enclosing one. AwardGridCtrl
 * lays a reward list out in rows, reuses AwardCtrl instances it created earlier, instantiates more
 * from a prefab when the list grows, and hides any leftovers. Callbacks from the two-argument
 * ShowAwards are applied after layout, so every pooled control, shown or hidden, receives them.
 */
using UnityEngine;
using System.Collections.Generic;

public class AwardCtrl : MonoBehaviour 
{
    /// <summary>
    /// Callback that receives the RewardData this control was last filled with; OnClick only
    /// invokes it while that data is non-null.
    /// </summary>
    public delegate void ClickFunc(RewardData data);
    private UIIconCtrl iconCtrl;
    public MoveToTargetAnimation anima;
    public UIImageCtrl moveImg;
    public UIParticleEffect ImportantEffect;
    /// <summary>
    /// Lazily caches the UIIconCtrl on the same GameObject; the SetRewardData methods read the
    /// private field directly only after this getter has already filled it.
    /// </summary>
    public UIIconCtrl IconCtrl
    {
        get
        {
            if (iconCtrl == null)
            {
                iconCtrl = gameObject.GetComponent<UIIconCtrl>();
            }
            return iconCtrl;
        }
    }
    void Awake()
    {

    }
    private RewardData rewardData;
    private LotteryRewardInfo lotteryRewardData;
    /// <summary>
    /// Fills the icon from a lottery entry, with the count taken from the entry rather than from
    /// the looked-up info. A null entry hides the whole GameObject instead of clearing it. The
    /// important effect plays only when isMessage equals 1 and is stopped otherwise, so a reused
    /// control does not keep the effect from an earlier entry.
    /// </summary>
    public void SetRewardData(LotteryRewardInfo reward,bool isShowItemName = true)
    {
        lotteryRewardData = reward;
        if (lotteryRewardData != null)
        {
            var info = MaterialOriginPanel.GetCommonItemInfo(lotteryRewardData.itemType, lotteryRewardData.itemId, false);
            info.ownCount = reward.itemCount;
            IconCtrl.SetInfoWithJudge(info);
            if(IconCtrl.lblName != null)
            {
                iconCtrl.lblName.gameObject.SetActive(isShowItemName);
            }
            if (moveImg != null)
            {
                // moveImg mirrors the reward's icon; PlayItemIntoBagAnimation only plays while it
                // is assigned.
                moveImg.SetImage(info.iconID);
            }

            if( ImportantEffect != null)
            {

                if(reward.isMessage == 1)
                {
                    ImportantEffect.Play();
                }
                else
                {
                    ImportantEffect.Stop();
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same flow as the lottery overload but for a RewardData, and it leaves ImportantEffect alone;
    /// PlayImportantEffect covers that case separately, using the info's isImportant flag.
    /// </summary>
    public void SetRewardData(RewardData reward, bool isShowItemName = true)
    {
        rewardData = reward;
        if (reward != null)
        {
            var info = MaterialOriginPanel.GetCommonItemInfo(rewardData.rewardKind, rewardData.rewardId, false);
            info.ownCount = reward.rewardCount;
            IconCtrl.SetInfoWithJudge(info);
            if (IconCtrl.lblName != null)
            {
                iconCtrl.lblName.gameObject.SetActive(isShowItemName);
            }
            if (moveImg != null)
            {
                moveImg.SetImage(info.iconID);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Set by the ClickFunc overload of SetOnClickFunc; both click fields can be set at once, and
    /// each keeps its value until replaced.
    /// </summary>
    private ClickFunc dataClickFunc;
    public void SetOnClickFunc(ClickFunc func)
    {
        dataClickFunc = func;
    }
    private CommonDefine.voidfunc onClickFunc;
    public void SetOnClickFunc(CommonDefine.voidfunc func)
    {
        onClickFunc = func;
    }
    /// <summary>
    /// With no callback installed, a click shows item tooltips anchored at this transform for
    /// whichever data is set; both are requested when both fields hold data. With callbacks, the
    /// parameterless one runs first, then the data one, which is skipped while rewardData is null,
    /// for example when only a lottery entry was set.
    /// </summary>
    public void OnClick ()
    {
        if(onClickFunc == null && dataClickFunc == null)
        {
            if (rewardData != null)
            {
                MUtils.ShowItemPoptips(rewardData.rewardKind, rewardData.rewardId, transform);
            }

            if( lotteryRewardData != null )
            {
                MUtils.ShowItemPoptips(lotteryRewardData.itemType, lotteryRewardData.itemId, transform);
            }
        }
        else 
        {
            if(onClickFunc != null)
            {
                onClickFunc();
            }
            if(dataClickFunc != null)
            {
                if (rewardData != null)
                {
                    dataClickFunc(rewardData);
                }
            }
        }

    }

    /// <summary>
    /// On first use, defaults the animation target to the main city bag button. It then plays only
    /// when a target, a moving object and moveImg are all present.
    /// </summary>
    public void PlayItemIntoBagAnimation()
    {
        if (anima.target == null)
        {
            anima.target = MainCityUIPanel.instance.btnBag.transform;
        }
        if (anima.target != null 
            && anima.moveObject != null 
            && moveImg != null)
        {
            anima.Play(null);
        }
    }

    /// <summary>
    /// Looks the item info up again on each call and plays the effect only for RewardData-based
    /// controls whose item is flagged important; this method never stops a running effect.
    /// </summary>
    public void PlayImportantEffect()
    {
        if (rewardData == null) return;
        var info = MaterialOriginPanel.GetCommonItemInfo(rewardData.rewardKind, rewardData.rewardId, false);
        if (info.isImportant && ImportantEffect != null)
        {
            ImportantEffect.Play();
        }
    }

    //拖动发送给祖先
    public UIScrollView topScrollView;
    /// <summary>
    /// A press first finds the nearest UIScrollView above this control, then searches again from
    /// that view's parent, so events reach the scroll view around the inner one rather than the
    /// inner one itself. While nothing has been found, the lookup is retried on each press.
    /// </summary>
    void OnPress(bool pressed)
    {
        if (topScrollView == null)
        {
            UIScrollView scroll = NGUITools.FindInParents<UIScrollView>(transform);
            if (scroll != null)
            {
                topScrollView = NGUITools.FindInParents<UIScrollView>(scroll.transform.parent);
            }
        }

        // Unity's implicit bool on a component is false once it is destroyed, so a torn-down
        // ancestor view is skipped.
        if (topScrollView && enabled && NGUITools.GetActive(gameObject))
        {
            topScrollView.Press(pressed);
        }
    }

    /// <summary>
    /// Drag relies on topScrollView having been resolved by an earlier OnPress; if none was found,
    /// nothing is forwarded.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (topScrollView && NGUITools.GetActive(this))
        {
            topScrollView.Drag(delta);
        }
    }

    int heroTypeValue;
}

public class AwardGridCtrl : MonoBehaviour
{
    public int itemWidth = 100;
    public int itemHeight = 100;
    /// <summary>
    /// Zero or less means no line limit: every item goes in one row.
    /// </summary>
    public int itemPerLine;
    public int lineGap;
    public int itemGap;
    public bool alignCenter = true;
    public bool showItemName = true;
    /// <summary>
    /// When set, newly instantiated items get a UIDragScrollView so that dragging them scrolls the
    /// enclosing view; pooled items keep whatever they already had.
    /// </summary>
    public bool dargScrollView = false;
    public UIScrollView scrollView;
    public GameObject prefabAwardCtrl;
    /// <summary>
    /// Pool of every control this grid has created, in position order; entries are only added, and
    /// extras are deactivated rather than destroyed.
    /// </summary>
    public List<AwardCtrl> listAwardCtrl = new List<AwardCtrl>();

    /// <summary>
    /// Lays the list out first so the pool is large enough, then installs the data callback on
    /// every pooled item, hidden ones included.
    /// </summary>
    public void ShowAwards(List<RewardData> rewardList, AwardCtrl.ClickFunc clickFunc)
    {
        ShowAwards(rewardList);
        foreach (var ctrl in listAwardCtrl)
        {
            ctrl.SetOnClickFunc(clickFunc);
        }
    }

    /// <summary>
    /// Positions are relative to this transform: columns step by itemWidth + itemGap, and rows step
    /// downward by itemHeight + lineGap.
    /// </summary>
    public void ShowAwards(List<RewardData> rewardList)
    {
        float posX = 0f;
        int lineNum = itemPerLine > 0 ? itemPerLine : 99999999;
        if (alignCenter)
        {
            int temp = lineNum;
            if (rewardList.Count < lineNum)
            {
                temp = rewardList.Count;
            }
            // Centres the widest row on the origin. With 3 rewards, itemWidth 100 and itemGap 10,
            // posX = -(2)*110*0.5 = -110, so items land at -110, 0 and 110. A shorter last row
            // starts at the same left edge rather than being centred on its own.
            posX = -(temp - 1) * (itemWidth + itemGap) * 0.5f;
        }
        else
        {
            // Left alignment puts the first item's centre half an item width from the origin.
            posX = itemWidth * 0.5f;
        }
        int i = 0;
        int iRow = 0;
        int iCol = 0;
        for (; i < rewardList.Count; i++)
        {
            AwardCtrl ctrl = null;
            if (i < listAwardCtrl.Count)
            {
                listAwardCtrl[i].gameObject.SetActive(true);
                ctrl = listAwardCtrl[i];
            }
            else
            {
                GameObject obj = (GameObject)GameObject.Instantiate(prefabAwardCtrl);
                obj.transform.parent = transform;
                obj.transform.localScale = new Vector3(1, 1, 1);
                ctrl = obj.GetComponent<AwardCtrl>();
                listAwardCtrl.Add(ctrl);
                if (dargScrollView)
                {
                    if (obj.GetComponent<UIDragScrollView>() == null)
                    {
                        obj.AddComponent<UIDragScrollView>();
                    }
                }
            }
            // With itemPerLine 4, index 5 goes to row 1, column 1.
            iRow = i / lineNum;
            iCol = i % lineNum;
            ctrl.transform.localPosition = new Vector3(posX + iCol * (itemWidth + itemGap), -iRow * (itemHeight + lineGap), 0);
            ctrl.SetRewardData(rewardList[i], showItemName);

            // The collider is sized to the full cell pitch, including gaps, so neighbouring
            // colliders meet.
            BoxCollider collider = ctrl.GetComponent<BoxCollider>();
            if (collider != null)
            {
                collider.size = new Vector3(itemWidth + itemGap, itemHeight + lineGap);
            }
        }
        // Here i equals rewardList.Count, so every pooled control past the shown ones is hidden;
        // an empty list hides them all.
        for (int j = i; j < listAwardCtrl.Count; j++)
        {
            listAwardCtrl[j].gameObject.SetActive(false);
        }
        // Re-fits the scroll view to the new content after items move or hide.
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Same layout as the RewardData overload but for lottery entries; it does not resize
    /// BoxColliders.
    /// </summary>
    public void ShowAwards(List<LotteryRewardInfo> rewardList)
    {
        float posX = 0f;
        int lineNum = itemPerLine > 0 ? itemPerLine : 99999999;
        if (alignCenter)
        {
            int temp = lineNum;
            if (rewardList.Count < lineNum)
            {
                temp = rewardList.Count;
            }
            posX = -(temp - 1) * (itemWidth + itemGap) * 0.5f;
        }
        else
        {
            posX = itemWidth * 0.5f;
        }
        int i = 0;
        int iRow = 0;
        int iCol = 0;
        for (; i < rewardList.Count; i++)
        {
            AwardCtrl ctrl = null;
            if (i < listAwardCtrl.Count)
            {
                listAwardCtrl[i].gameObject.SetActive(true);
                ctrl = listAwardCtrl[i];
            }
            else
            {
                GameObject obj = (GameObject)GameObject.Instantiate(prefabAwardCtrl);
                obj.transform.parent = transform;
                obj.transform.localScale = new Vector3(1, 1, 1);
                ctrl = obj.GetComponent<AwardCtrl>();
                listAwardCtrl.Add(ctrl);
                if (dargScrollView)
                {
                  
                        obj.AddComponent<UIDragScrollView>();
                   
                }
            }
            iRow = i / lineNum;
            iCol = i % lineNum;
            ctrl.transform.localPosition = new Vector3(posX + iCol * (itemWidth + itemGap), -iRow * (itemHeight + lineGap), 0);
            ctrl.SetRewardData(rewardList[i], showItemName);
        }
        for (int j = i; j < listAwardCtrl.Count; j++)
        {
            listAwardCtrl[j].gameObject.SetActive(false);
        }
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Turns the gift template's ten numbered slots into RewardData entries in slot order. A null
    /// gift shows an empty grid, which hides every pooled item.
    /// </summary>
    public void ShowGiftItem(giftTemplateVO giftBag)
    {
        List<RewardData> rList = new List<RewardData>();
        if (giftBag != null)
        {
            BuildRewardDataList(rList, giftBag.itmeID1, giftBag.itmeType1, giftBag.number1);
            BuildRewardDataList(rList, giftBag.itmeID2, giftBag.itmeType2, giftBag.number2);
            BuildRewardDataList(rList, giftBag.itmeID3, giftBag.itmeType3, giftBag.number3);
            BuildRewardDataList(rList, giftBag.itmeID4, giftBag.itmeType4, giftBag.number4);
            BuildRewardDataList(rList, giftBag.itmeID5, giftBag.itmeType5, giftBag.number5);
            BuildRewardDataList(rList, giftBag.itmeID6, giftBag.itmeType6, giftBag.number6);
            BuildRewardDataList(rList, giftBag.itmeID7, giftBag.itmeType7, giftBag.number7);
            BuildRewardDataList(rList, giftBag.itmeID8, giftBag.itmeType8, giftBag.number8);
            BuildRewardDataList(rList, giftBag.itmeID9, giftBag.itmeType9, giftBag.number9);
            BuildRewardDataList(rList, giftBag.itmeID10, giftBag.itmeType10, giftBag.number10);
        }
        ShowAwards(rList);
    }

    private void BuildRewardDataList(List<RewardData> list, int id, int kind, int count)
    {
        // A kind of 0 marks an empty slot, which is skipped, so the shown list closes up with no
        // gaps.
        if (kind == 0) return;

        RewardData first = new RewardData();
        first.rewardId = id;
        first.rewardKind = kind;
        first.rewardCount = count;
        list.Add(first);
    }

    /// <summary>
    /// Only items active in the hierarchy animate. That leaves out controls hidden by the last
    /// ShowAwards, and all of them while this grid itself is inactive.
    /// </summary>
    public void PlayItemIntoBagAnimation()
    {
        for(int i =0;i < listAwardCtrl.Count;++i)
        {
            if(listAwardCtrl[i].gameObject.activeInHierarchy)
            {
                listAwardCtrl[i].PlayItemIntoBagAnimation();
            }
        }
    }
}
