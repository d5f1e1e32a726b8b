/*
 * A grid cell that shows one of three things: a helper hero's portrait with two labels that fade
 * in turn, an empty mark, or the player's own hero portrait. SetInfo checks the runtime type of
 * the cell data and passes it to SetHeroHelpInfo or to SetHeroData. The blink clock lives in
 * static fields. Only the item stored in timerItem advances blinkTimer each frame, and every
 * blinking item reads that same timer, so all of them stay in step. One full cycle lasts twice
 * blinkShow: blinkGo1 fades during the first half and blinkGo2 during the second.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ClubFbHeroItem : UISuperGridItemCtrl
{
    public HeroPortraitCtrl heroPortrait;  //好友伙伴头像
    public GameObject emptyMark;             //空标记
    public ClubHeroHelpInfo clubHeroHelpInfo;            //帮助伙伴的数据
    public HeroData myHeroData;                  //我的英雄数据
    public UILabel blinkGo1;   //闪孔
    public UILabel blinkGo2;   //闪孔

    public static float blinkAlpha = 0.5f;    //渐变时长
    public static float blinkShow = 2f;   //总时长 
    public static float blinkTimer = 0; //计时器

    public static ClubFbHeroItem timerItem;   //计时对象
    public bool showBlink;//当前是否显示闪烁
    void Update()
    {
        if (showBlink)//有空孔才开始计时
        {
            if (timerItem == this)//计时对象才开始计时
            {
                blinkTimer += Time.deltaTime;
            }
            // The timer wraps by subtraction, so the leftover time is kept. For example, with
            // blinkShow 2 and a timer of 4.1, the timer becomes 0.1.
            if (blinkTimer > blinkShow * 2)//超时则重新计时
            {
                blinkTimer -= (blinkShow * 2);
            }
            if (blinkTimer < blinkShow)//<2秒
            {
                blinkGo1.gameObject.SetActive(true);
                blinkGo2.gameObject.SetActive(false);
                ShowLabel(blinkGo1, blinkTimer);
            }
            else //> 2秒
            {
                blinkGo1.gameObject.SetActive(false);
                blinkGo2.gameObject.SetActive(true);
                ShowLabel(blinkGo2, blinkTimer - blinkShow);
            }
        }
    }
    /// <summary>
    /// 渐显渐隐label 计时器从0-2
    /// </summary>
    public void ShowLabel(UILabel label, float timer)
    {
        // With blinkAlpha 0.5 and blinkShow 2: a timer of 0.25 gives alpha 0.5, a timer of 1.0
        // gives alpha 1, and a timer of 1.75 gives (2 - 1.75) / 0.5 = 0.5.
        if (timer < blinkAlpha)//少于0.5秒渐变显示
        {
            label.alpha = (timer) / blinkAlpha;
            return;
        }
        else if (timer < blinkShow - blinkAlpha)//0.5-1.5秒全显示
        {
            label.alpha = 1;
            return;
        }
        else//1.5-2秒渐变消失
        {
            timer = (blinkShow - timer);
            label.alpha = (timer) / blinkAlpha;
        }
    }

    public void SetHeroHelpInfo(ClubHeroHelpInfo info)
    {
        this.clubHeroHelpInfo = info;
        // Null info hides the portrait and shows the empty mark, but showBlink keeps its previous
        // value.
        if (clubHeroHelpInfo == null)
        {
            heroPortrait.gameObject.SetActive(false);
            if (emptyMark != null)
            {
                emptyMark.gameObject.SetActive(true);
            }
        }
        else
        {
            heroPortrait.SetPortrait((int)info.heroDetailed.heroId,(int)info.heroDetailed.traitLv, info.roleName, info.heroDetailed.fightPower);
            heroPortrait.gameObject.SetActive(true);
            if (emptyMark != null)
            {
                emptyMark.gameObject.SetActive(false);
            }
            showBlink = false;
            if (blinkGo1 != null && blinkGo2 != null)//闪烁gameobject不为空
            {
                blinkGo1.gameObject.SetActive(true);
                blinkGo2.gameObject.SetActive(false);
                showBlink = true;
                // The first item that receives help data becomes the owner of the shared clock and
                // resets it. timerItem is not cleared in this class, so later items join the
                // existing clock.
                if (timerItem == null)
                {
                    timerItem = this;
                    blinkTimer = 0;
                }
            }
        }
    }

    public void SetHeroData(HeroData heroData)
    {
        heroPortrait.SetPortrait(heroData.heroTmpl, (int)heroData.heroServerData.traitLv, 0, 0);
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        clubHeroHelpInfo = data.mDataBase as ClubHeroHelpInfo;
        if (clubHeroHelpInfo != null)
        {
            SetHeroHelpInfo(clubHeroHelpInfo);
        }

        myHeroData = data.mDataBase as HeroData;
        if (myHeroData != null)
        {
            SetHeroData(myHeroData);
        }
    }
}
