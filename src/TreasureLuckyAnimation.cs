/*
 * Plays the luck-gain sequence as a small state machine advanced in Update. It shows a flying
 * effect and fills the luck slider. Once the luck threshold is reached with a lucky item pending,
 * the item shakes, flies off and its rewards are shown. Play computes the slider's start and end
 * fractions and enters the first state, and each ChangeStatus resets the shared timer. The click
 * mask is held on during each state and released at its end.
 */
using UnityEngine;

public class TreasureLuckyAnimation : MonoBehaviour
{
    public GameObject clickMask;           //点击遮罩

    //幸运值 帮助按钮 动画特效
    public UIParticleEffect luckyFlyEffect;
    public UISlider luckySlider;
    /// <summary>
    /// Seconds the slider takes to move from its start value to its end value.
    /// </summary>
    const float sliderFreq = 0.25f;         //滑动条动画频率
    public enum EnumAniStatus
    {
        None,
        LuckyFlyStart,
        LuckyFlyEnd,
        LuckyItemShake,
        LuckyItemFly
    }

    //幸运值飞行动画
    public float luckyFlyStartPosY;      //幸运值飞行起始位置
    public float luckyFlyEndPosY;        //幸运值飞行终止位置
    public float luckyEffectFlyTime;     //幸运值飞行特效动画时间

    //幸运道具 左右摇动动画
    public GameObject luckyItem;
    public float luckyShakeStartPosZ;
    public float luckyShakeEndPosZ;
    public float luckyShakeTime;

    //幸运道具 飞行动画
    public float luckyItemFlyTime;
    public float luckyItemFlyStartPosX;
    public float luckyItemFlyEndPosX;
    public float luckyItemFlyStartPosY;
    public float luckyItemFlyEndPosY;

    //幸运值暴击
    public GameObject luckTipGameObject;
    public Transform luckTipTargetTransform;//暴击飞到哪里

    /// <summary>
    /// None means idle; Update returns at once.
    /// </summary>
    private EnumAniStatus myStatus;
    private float timer;
    private float luckyTotalValue;
    private float luckyStartValue;
    private float luckyEndValue;
    private int critValue;

    void Update()
    {
        if (myStatus == EnumAniStatus.None){return;}
        // Frame time is capped at 0.04 s so a long frame cannot skip most of an animation.
        float dt = Time.deltaTime >0.04f ? 0.04f : Time.deltaTime;
        switch (myStatus) {
            case EnumAniStatus.LuckyFlyStart: {
                    clickMask.SetActive(true);
                    timer += dt;
                    luckyFlyEffect.Play(luckyEffectFlyTime,null);
                    // Progress fraction is clamped to 1. For example, 0.3 s into a 0.6 s flight
                    // places the effect halfway between the start and end Y.
                    float scale = (timer < luckyEffectFlyTime) ? (timer / luckyEffectFlyTime) :(1);

                    Vector3 pos = luckyFlyEffect.transform.localPosition;
                    pos.y = luckyFlyStartPosY + (luckyFlyEndPosY - luckyFlyStartPosY) * scale;
                    luckyFlyEffect.transform.localPosition = pos;

                    //飞行动画播放完成
                    if (timer > luckyEffectFlyTime) {
                        // A crit count above zero spawns the crit tip once, as the flight ends.
                        if (critValue > 0) {
                            OnLuckDouble(critValue);
                        }
                        clickMask.SetActive(false);
                        ChangeStatus(EnumAniStatus.LuckyFlyEnd);
                    }
                    break;
                }
            case EnumAniStatus.LuckyFlyEnd: {
                    timer += dt;
                    clickMask.SetActive(true);
                    if (timer > sliderFreq) {//滑动条变化
                        LotteryCGMessage.CG_Show_Lottery(true);
                        clickMask.SetActive(false);
                        ChangeStatus(EnumAniStatus.None);

                        // After the slider fills, the shake starts only if total luck has reached
                        // the lucky item's threshold and a lucky item was received. Clearing that
                        // flag keeps the shake from replaying.
                        if (luckyTotalValue >= luckyPropsTemplateVODataCenter.GetTemplateVO(TreasureDataCenter.GetTreasureServerData().luckypropsid, true).luckyValue && TreasureDataCenter.isReceiveLuckyItem) {
                            TreasureDataCenter.isReceiveLuckyItem = false;
                            ChangeStatus(EnumAniStatus.LuckyItemShake);
                        }
                        break;
                    } else {
                        // For example, with start 0.3, end 0.5 and 0.125 s elapsed: 0.3 + 0.2*0.5
                        // = 0.4.
                        luckySlider.value = luckyStartValue + (luckyEndValue - luckyStartValue) * timer / sliderFreq;
                        break;
                    }
                }
            case EnumAniStatus.LuckyItemShake: {
                    clickMask.SetActive(true);
                    timer += dt;

                    // Lerp takes the raw timer, which Mathf.Lerp clamps to 1, and the endpoints
                    // are swapped every frame. The angle therefore flips sides each frame, which
                    // produces the shake.
                    luckyItem.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Mathf.Lerp(luckyShakeStartPosZ, luckyShakeEndPosZ, timer)));
                    float tmp = luckyShakeEndPosZ;
                    luckyShakeEndPosZ = luckyShakeStartPosZ;
                    luckyShakeStartPosZ = tmp;
                    //幸运道具摇动动画完成
                    if (timer > luckyShakeTime) {
                        luckyItem.transform.localRotation = Quaternion.identity;
                        clickMask.SetActive(false);
                        ChangeStatus(EnumAniStatus.LuckyItemFly);
                    }
                    break;
                }
            case EnumAniStatus.LuckyItemFly: {
                    clickMask.SetActive(true);
                    timer += dt;
                    luckyFlyEffect.Play(luckyEffectFlyTime, null);

                    float scale = (timer < luckyItemFlyTime) ? (timer / luckyItemFlyTime) : (1);

                    Vector3 pos = luckyItem.transform.localPosition;
                    pos.x = luckyItemFlyStartPosX + (luckyItemFlyEndPosX - luckyItemFlyStartPosX) * scale;
                    pos.y = luckyItemFlyStartPosY + (luckyItemFlyEndPosY - luckyItemFlyStartPosY) * scale;
                    // The position is built from the lucky item's transform but written to the fly
                    // effect, which is what moves along the path.
                    luckyFlyEffect.transform.localPosition = pos;
                    //幸运道具飞行动画完成
                    if (timer > luckyItemFlyTime) {
                        // Rewards appear after a 1 s reward effect: each queued lucky item id
                        // becomes a reward entry, then the queue is cleared and the common reward
                        // panel shown.
                        ChangeStatus(EnumAniStatus.None);
                        //播放幸运道具获得特效后显示奖励
                        rewardEffect.Play(1.0f, () => {
                            clickMask.SetActive(false);
                            CommonRewardPanel.Clear();
                            for (int i = 0; i < TreasureDataCenter.receiveLuckyItemList.Count; i++) {
                                luckyPropsTemplateVO luckyProps = luckyPropsTemplateVODataCenter.GetTemplateVO(TreasureDataCenter.receiveLuckyItemList[i], true);
                                CommonRewardPanel.NewItem(luckyProps.itemType, luckyProps.itemID, luckyProps.itemNum);
                            }
                            TreasureDataCenter.receiveLuckyItemList.Clear();
                            CommonRewardPanel.ShowList(null);
                            LotteryCGMessage.CG_Show_Lottery(true);
                        });
                        break;
                    }
                    break;
                }
            default:break;
        }
    }
    //特效获得物品
    public UIParticleEffect rewardEffect;
    public void ChangeStatus(EnumAniStatus newStatus)
    {
        // Every state change restarts the timer, since each state measures its own elapsed time.
        timer = 0;
        myStatus = newStatus;
    }

    public void Play(int tempLuckNum,int tempLuckCritCount,VoidDelegate del)
    {
        critValue = tempLuckCritCount;
        luckyTotalValue =  TreasureDataCenter.GetTreasureServerData().luck;
        float luckyPerTimesTotalValue =  luckyPropsTemplateVODataCenter.GetTemplateVO(TreasureDataCenter.GetTreasureServerData().luckypropsid, true).luckyValue;

        // Slider values are luck as a fraction of the lucky item threshold. For example, luck 30,
        // threshold 100 and a gain of 20 give 0.3 to 0.5.
        luckyStartValue = luckyTotalValue/luckyPerTimesTotalValue;
        luckyTotalValue += tempLuckNum;
        luckyEndValue = luckyTotalValue/luckyPerTimesTotalValue;
        ChangeStatus(EnumAniStatus.LuckyFlyStart);
    }

    /// <summary>
    /// Creates a crit tip under this object at unit scale. It shows the crit count followed by a
    /// localized label and is aimed at luckTipTargetTransform.
    /// </summary>
    public void OnLuckDouble(int tempStrike) {
        //创建"暴击"提示
        GameObject objGO = Instantiate(luckTipGameObject) as GameObject;
        objGO.transform.parent = transform;
        objGO.transform.localScale = new Vector3(1, 1, 1);
        UIEquipEnhanceSuccessTips crit = objGO.GetComponent<UIEquipEnhanceSuccessTips>();
        crit.ShowTips(tempStrike + StormLocalization.Get("Treasure_CritCount"), luckTipTargetTransform);
    }
}
