/*
 * Drives one face-down card in an ornament pick result. While closed it pulses its scale; a click
 * reports the card to a handler by message; OpenCard reveals the reward from the card table and
 * plays the turn animation. Timing relies on Invoke with method names as strings, so renaming
 * PlayTweenAnimation, PlayTweenSmallAnimation, PlayTurnCardAnimation or PlayOpenedEffect breaks
 * scheduling without a compile error. isOpen ends the pulse loop and lets OpenCard run only once
 * per InitUI.
 */
using UnityEngine;
using FengBao_StaticData;

public class OrnamentPickResultCard : MonoBehaviour
{
    public static Vector3 CARD_BIG_SCALE = new Vector3(1.1f, 1.1f, 1.1f);

    public static Vector3 CARD_NORMAL_SCALE = Vector3.one;

    public UIIconCtrl awardItem;
    public int index;
    public TurnCardCtrl turnCard;
    public UIParticleEffect openedEffect;

    //翻牌间隔时间
    public const float TWEENCARD_INTERVAL = 2.0f;
    //翻牌的时间
    public const float TWEENCARD_TIME = 0.1f;

    private GameObject handler;
    private string openMsg;
    private bool isOpen = false;
    private bool isClickedCard = false;

    public void StopCoroutineToShowCardInfo()
    {
        // Pending Invoke calls are not coroutines; they are cleared by CancelInvoke in InitUI, not
        // here.
        StopAllCoroutines();
        transform.localScale = Vector3.one;
    }

    public void InitUI()
    {
        CancelInvoke();
        // Staggers the first pulse by 0.6 s per index, so card 2 starts after 1.2 s.
        Invoke("PlayTweenAnimation", 0.3f * index * 2f);

        awardItem.SetNone();

        isOpen = false;
        isClickedCard = false;

        turnCard.InitUI();
    }

    /// <summary>
    /// 设置点击翻牌的消息和处理对象
    /// </summary>
    public void SetMsgAndHandler(GameObject hand, string msg)
    {
        handler = hand;
        openMsg = msg;
    }

    /// <summary>
    /// 点击开牌
    /// </summary>
    public void OnBtnOpenCardClicked()
    {
        if (handler != null && !string.IsNullOrEmpty(openMsg))
        {
            isClickedCard = true;
            handler.SendMessage(openMsg, this);
        }
    }

    /// <summary>
    /// A card opened with delayTime 0 also plays the YuanBao effect when its reward is YuanBao;
    /// delayed cards do not.
    /// </summary>
    public void OpenCard(int id, float delayTime = 0)
    {
        if (isOpen)
        {
            return;
        }
        isOpen = true;

        transform.localScale = CARD_NORMAL_SCALE;

        CardTemplateVO cardVO = CardTemplateVODataCenter.GetTemplateVO(id, true);
        if (cardVO != null)
        {
            RewardData rd = new RewardData();
            rd.rewardCount = cardVO.itmeNum;
            rd.rewardId = cardVO.itmeID;
            rd.rewardKind = cardVO.itmeType;

            CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo(rd.rewardKind, rd.rewardId, false);
            info.ownCount = rd.rewardCount;
            awardItem.SetInfoWithJudge(info);

            if (cardVO.itmeType == (int)EmNormalRewardType.YuanBao && delayTime == 0)
            {
                UIMoneyPanel.PlayYuanBaoEffect();
            }
        }
        else
        {
            Debug.LogError("翻牌的id不存在，id = " + id);
        }

        Invoke("PlayTurnCardAnimation", delayTime);
    }

    private void PlayTurnCardAnimation()
    {
        turnCard.PlayTurnCardAni();

        if(isClickedCard)
        {
            // Only the card the player clicked gets the opened effect, 0.6 s after it turns.
            Invoke("PlayOpenedEffect", 0.6f);
        }
    }

    private void PlayTweenAnimation()
    {
        transform.localScale = CARD_NORMAL_SCALE;
        if(!isOpen)
        {
            // One pulse takes 0.1 s up to 1.1x, then 0.1 s back to 1x, then a 2 s wait before the
            // next.
            TweenScale.Begin(this.gameObject, OrnamentPickResultCard.TWEENCARD_TIME, OrnamentPickResultCard.CARD_BIG_SCALE);
            Invoke("PlayTweenSmallAnimation", OrnamentPickResultCard.TWEENCARD_TIME);
        }
    }

    private void PlayTweenSmallAnimation()
    {
        if(!isOpen)
        {
            TweenScale.Begin(this.gameObject, OrnamentPickResultCard.TWEENCARD_TIME, OrnamentPickResultCard.CARD_NORMAL_SCALE);
            Invoke("PlayTweenAnimation", OrnamentPickResultCard.TWEENCARD_INTERVAL);
        }
        else
        {
            // Once the card is open, the loop stops and the scale is pinned to 1x.
            transform.localScale = CARD_NORMAL_SCALE;
        }
    }

    private void PlayOpenedEffect()
    {
        openedEffect.Play();
    }
}
