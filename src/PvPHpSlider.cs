/*
 * HP bar for a PvP hero. InitHp fills the bar and shows the maximum as text. SetHp clamps the
 * current value to 0..max, shows it as text and sets the fill fraction with the shadow visible.
 */
using UnityEngine;

public class PvPHpSlider : HpSliderBase 
{
    public UILabel hpNumber;

    public override void Init()
    {
        base.Init();

        sprProgressShadow.alpha = 0.5f;
    }

    public void InitHp(long maxHp)
    {
        if (maxHp <= 0)
        {
            // A non-positive maximum is logged and replaced by 1000 for the displayed number.
            Debug.LogError("InitHp: maxHp=" + maxHp);
            maxHp = 1000;
        }

        if (hpNumber != null)
        {
            hpNumber.text = MUtils.FormatNumber(maxHp);
        }

        SetPercent(1.0f);
        HideShadow();
    }

    public void SetHp(long maxHp, long curHp)
    {
        if (curHp < 0)
        {
            curHp = 0;
        }

        if (curHp > maxHp)
        {
            curHp = maxHp;
        }

        if (hpNumber != null)
        {
            hpNumber.text = MUtils.FormatNumber(curHp);
        }

        // E.g. maxHp 2000 and curHp 500 give a fill of 0.25.
        SetPercent(((float)curHp) / ((float)maxHp));
        ShowShadow();
    }
}
