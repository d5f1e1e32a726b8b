/*
 * Drives one recruit option's card. SetData reads the one-pull and ten-pull templates and the
 * player's item count, then shows each button's price in the owned item or in diamonds, the saving
 * of the ten-pull, the free-pull countdown, a hint for the guaranteed hero and, for the Top tier
 * only, a VIP gate. The owning panel calls SetData whenever player info, items or recruit data
 * change. Update then refreshes the countdown about once a second from cdTime, and
 * SetCountdownTime switches between the countdown and the free marker. The two button handlers
 * request a pull and ask the panel to play its effect.
 */
using UnityEngine;
using System;

/// <summary>
/// 挂在各个招募的容器预制体上
/// </summary>
public class UIRecruitItemCtrl : MonoBehaviour
{
    public UIRecruitPanel recruitPanel;

    public UIIconCtrl consumeItem;
    public UIIconCtrl onceConsumeItem;
    public UIIconCtrl tenTimesConsumeItem;
    public GameObject onceConsumeFree;
    public UIIconCtrl discountItem;

    public GameObject countdownGroup;
    public UILabel countdownLable;
    public UILabel progressOfSurpise;
    public GameObject oneTimesBtnGray;
    public GameObject tenTimesBtnGray;
    public UILabel vipTip;

    /// <summary>
    /// Remaining free-pull cooldown in milliseconds, as it stood when RecruitDataCenter received
    /// its data. Update ticks only while this is positive, and SetData resets it to -1 before
    /// deciding.
    /// </summary>
    private long cdTime;
    /// <summary>
    /// Accumulates unscaled seconds so the label is rebuilt once per second rather than every
    /// frame.
    /// </summary>
    private float timer;

    public EmRecruitType recruitOnceID = EmRecruitType.LimitRecruitOne;
    public EmRecruitType recruitTenTimesID = EmRecruitType.LimitRecruitTen;

    /// <summary>
    /// Stays -1 until SetData reads how many of the recruit item the player owns.
    /// </summary>
    private long itemOwnCount = -1;

    // Update is called once per frame
    void Update()
    {
        if (cdTime > 0)
        {
            // Unscaled time keeps the countdown running even when Time.timeScale is changed.
            timer += Time.unscaledDeltaTime;

            if (timer >= 1)
            {
                // The elapsed time is measured from RecruitDataCenter.dataReceiveTime, so it is
                // subtracted from the cooldown captured at that moment. For example, cdTime 60000
                // with 15 s elapsed gives overTime 15000 and remainTime 45000, which shows
                // 00:00:45.
                long overTime = (DateTime.Now.ToFileTime() - RecruitDataCenter.dataReceiveTime) / 10000; //转换成毫秒
                long remainTime = cdTime - overTime;
                // Once the time has run out, clearing cdTime stops further ticks. SetCountdownTime
                // still runs once with the negative value so the free marker appears.
                if (remainTime < 0)
                {
                    cdTime = 0;
                    timer = 0;
                }
                SetCountdownTime(remainTime);

                timer = 0;
            }
        }
    }

    /// <summary>
    /// If either template is missing, it returns before touching anything. If only the recruit info
    /// is missing, prices and the discount are refreshed but the countdown, hint and VIP gate keep
    /// their previous state.
    /// </summary>
    public void SetData()
    {
        PubFreeTemplateVO onceVo = PubFreeTemplateVODataCenter.GetTemplateVO((int)recruitOnceID);

        if (onceVo == null)
        {
            return;
        }

        PubFreeTemplateVO tenVo = PubFreeTemplateVODataCenter.GetTemplateVO((int)recruitTenTimesID);

        if (tenVo == null)
        {
            return;
        }

        // The consumed item is identified by the one-pull template's itmeType and itmeID. Its
        // owned count is shown on consumeItem, and its icon is kept for the item-priced buttons.
        CommonItemInfoBundle itemInfoBundle = MaterialOriginPanel.GetCommonItemInfo(onceVo.itmeType, onceVo.itmeID);
        consumeItem.SetInfo(null, itemInfoBundle.ownCount, itemInfoBundle.iconID, -1, 0, null);
        int lastIconID = itemInfoBundle.iconID;
        itemOwnCount = itemInfoBundle.ownCount;

        itemInfoBundle = MaterialOriginPanel.GetCommonItemInfo(2, 0, false);   //钻石
        // Diamonds are shown only when the owned items fall short and the template has a diamond
        // price. If useDiamond is 0, the item price is shown even when the player owns too few.
        if (onceVo.itmeNum > itemOwnCount && onceVo.useDiamond > 0)
        {
            onceConsumeItem.SetInfo(null, onceVo.useDiamond, itemInfoBundle.iconID);
        }
        else
        {
            onceConsumeItem.SetInfo(null, onceVo.itmeNum, lastIconID);
        }
        
        // This is decided separately from the one-pull button, so the two can differ. For example,
        // owning 5 items with costs of 1 and 10 gives the one-pull an item price and the ten-pull
        // a diamond price.
        if (tenVo.itmeNum > itemOwnCount && tenVo.useDiamond > 0)
        {
            tenTimesConsumeItem.SetInfo(null, tenVo.useDiamond, itemInfoBundle.iconID);
            if (discountItem != null)
            {
                // The saving is ten single pulls minus the ten-pull price. For example, 100
                // diamonds per pull and 900 for ten shows 100.
                discountItem.SetInfo(null, onceVo.useDiamond*10 - tenVo.useDiamond, itemInfoBundle.iconID);
            }
        }
        else
        {
            tenTimesConsumeItem.SetInfo(null, tenVo.itmeNum, lastIconID);
            if (discountItem != null)
            {
                // This is the same saving counted in items. For example, 1 item per pull and 9 for
                // ten shows 1.
                discountItem.SetInfo(null, onceVo.itmeNum * 10 - tenVo.itmeNum, lastIconID);
            }
        }

        RecruitInfo info = RecruitDataCenter.GetRecruitInfo((int)recruitOnceID);
        if (info == null)
        {
            return;
        }
        // -1 keeps Update idle whenever no countdown is started below.
        cdTime = -1;
        if (countdownGroup != null)
        {
            // A freeCD of 0 hides the countdown. Otherwise a positive remaining time starts the
            // ticking, and zero shows the free marker at once.
            if (onceVo.freeCD != 0)
            {
                if (info.freeCdTime > 0)
                {
                    cdTime = info.freeCdTime;
                    // Setting timer to 1 makes the first refresh happen on the next frame instead
                    // of a second later.
                    timer = 1;
                }
                else
                {
                    SetCountdownTime(0);
                }
            }
            else
            {
                countdownGroup.gameObject.SetActive(false);
            }
        }

        //招募必现将领
        if (info.recruitInfoId > 0 && progressOfSurpise != null)
        {
            // The cycle template's willBe key is localized into the hint text.
            RecruitycleTemplateVO recruityCircleTemplateVO = RecruitycleTemplateVODataCenter.GetTemplateVO(info.recruitInfoId);
            if (recruityCircleTemplateVO != null)
            {
                progressOfSurpise.text = StormLocalization.Get(recruityCircleTemplateVO.willBe);
            }
        }

        // Only the Top recruit has a VIP gate; for every other tier vipForbid stays false, so both
        // gray button overlays are hidden.
        bool vipForbid = false;
        //战马招募的VIP限制
        if (recruitOnceID == EmRecruitType.Top)
        {
            int needVip = RecruitDataCenter.GetTopRecruitEnableVIP();
            // Compares the role's VIP level with the level the Top recruit requires; vipTip shows
            // that required level only while the gate is closed.
            vipForbid = (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < needVip);
            if(vipForbid)
                vipTip.text = string.Format(StormLocalization.Get("Recruit_TopEnableVIP"), needVip);
            else
                vipTip.text = string.Empty;
        }

        // Both gray overlays follow vipForbid, so they cover the buttons only while the gate is
        // closed.
        if (oneTimesBtnGray != null)
        {
            oneTimesBtnGray.SetActive(vipForbid);
        }

        if (tenTimesBtnGray != null)
        {
            tenTimesBtnGray.SetActive(vipForbid);
        }
    }

    /// <summary>
    /// remainTime is in milliseconds. A value of zero or less hides the countdown and the item
    /// price and shows the free marker. A positive value is split into hours, minutes and seconds;
    /// for example, 3725000 gives 1, 2 and 5, shown as 01:02:05.
    /// </summary>
    private void SetCountdownTime(long remainTime)
    {
        if (remainTime <= 0)
        {
            countdownGroup.SetActive(false);
            onceConsumeFree.gameObject.SetActive(true);
            onceConsumeItem.gameObject.SetActive(false);
        }
        else
        {
            long hour = remainTime / 3600000;
            long min = remainTime % 3600000 / 60000;
            long second = remainTime % 60000 / 1000;

            // Each object's visibility is changed only when it differs from the wanted state.
            if (!countdownGroup.activeSelf)
            {
                countdownGroup.SetActive(true);
            }

            if (onceConsumeFree.activeSelf)
            {
                onceConsumeFree.gameObject.SetActive(false);
            }

            if (!onceConsumeItem.gameObject.activeSelf)
            {
                onceConsumeItem.gameObject.SetActive(true);
            }

            countdownLable.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, second);
        }
    }

    /// <summary>
    /// The effect plays only when PlayRecruit returns true and a panel is linked. The red point is
    /// hidden whatever the outcome.
    /// </summary>
    public void OnPlayOnceBtnClicked()
    {
        if (RecruitDataCenter.PlayRecruit((int)recruitOnceID) && recruitPanel != null)
        {
            recruitPanel.PlayRecruitEffect(transform, true);
        }
        UIRedPointServerDetail redpointScript = GetComponent<UIRedPointServerDetail>();
        if (redpointScript != null)
        {
            redpointScript.redPointImage.SetActive(false);
        }
    }

    /// <summary>
    /// This works like the one-pull handler, with the ten-pull id and the second effect, and it
    /// leaves the red point alone.
    /// </summary>
    public void OnPlayTenTimesBtnClicked()
    {
        if (RecruitDataCenter.PlayRecruit((int)recruitTenTimesID) && recruitPanel != null)
        {
            recruitPanel.PlayRecruitEffect(transform, false);
        }
    }
}
