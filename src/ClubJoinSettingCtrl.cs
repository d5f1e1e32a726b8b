/*
 * Holds and shows a club's join rules: a limit type from 1 to 3, a minimum player level and a
 * minimum VIP level. SetData fits the incoming values to the configured level range and redraws.
 * Button handlers step each value with wraparound. Holding a level button switches to steps of 10,
 * driven by the press flags and the timer in Update. The owning panel reads the public fields
 * back.
 */
using UnityEngine;

public class ClubJoinSettingCtrl : MonoBehaviour
{
    //限制加入类型 1： 任意空降 2：审核 3：任何人不可以直接加入
    [HideInInspector]
    public int limitType = 1;
    [HideInInspector]
    public int limitLevel;
    [HideInInspector]
    public int limitVip;

    public UILabel labelLimitVip;
    public UILabel labelLimitType;
    public UILabel labelLimitLv;

    private int limitMinLevel;  // 军团等级最低要求
    /// <summary>
    /// Replaced in SetData by the configured player level cap before any stepping.
    /// </summary>
    private int limitMaxLevel = 50;

    /// <summary>
    /// 显示初始化
    /// </summary>
    public void SetData(int _limitType, int _limitLv, int _limitVIp)
    {
        limitMaxLevel = StaticDataCenter.GetConstVO().playerEnd;
        limitMinLevel = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmNewFunction.Club_Join_Limit_LV).openLv;
        // -1 maps to the minimum, -2 to the maximum, and any other value below the minimum is
        // raised to it. With an open level of 20, an input of 5 becomes 20.
        if (_limitLv == -1)
        {
            _limitLv = limitMinLevel;   // 最低等级要求
        }
        else if (_limitLv == -2)
        {
            _limitLv = limitMaxLevel;   // 最高限制
        }
        else if (_limitLv < limitMinLevel)
        {
            _limitLv = limitMinLevel;
        }
        limitType = _limitType;
        limitLevel = _limitLv;
        limitVip = _limitVIp;

        this.SetData();
    }

    /// <summary>
    /// 显示
    /// </summary>
    private void SetData()
    {
        // Indexed by limitType - 1, so limitType must stay within 1..3, which the type buttons
        // keep.
        string[] limitTypeArray = new string[3] { "ClubJoinSetting_Everybody", "ClubJoinSetting_Check", "ClubJoinSetting_Nobody" };
        labelLimitType.text = StormLocalization.Get(limitTypeArray[limitType - 1]);
        labelLimitLv.text = string.Format("Lv.{0}{1}", limitLevel, StormLocalization.Get("ID_General_AtLeast"));
        labelLimitVip.text = string.Format("V{0}{1}", limitVip, StormLocalization.Get("ID_General_AtLeast"));
    }

    public void OnPreVipLvBtnClicked()
    {
        // Stepping down from 0 wraps to the configured maximum VIP level; stepping up past it
        // wraps to 0.
        limitVip = (limitVip <= 0) ? StaticDataCenter.GetConstVO().vip : --limitVip;
        this.SetData();
    }

    public void OnNextVipLvBtnClicked()
    {
        limitVip = (limitVip >= StaticDataCenter.GetConstVO().vip) ? 0 : ++limitVip;
        this.SetData();
    }

    public void OnPreTypeBtnClicked()
    {
        limitType = (limitType <= 1) ? 3 : --limitType;
        this.SetData();
    }
    public void OnNextTypeBtnClicked()
    {
        limitType = (limitType >= 3) ? 1 : ++ limitType;
        this.SetData();
    }

    bool isAddLvBtnPressed;
    bool isDecrLvBtnPressed;
    float timer;
    /// <summary>
    /// While a level button is held, a 10-step change fires each time the timer passes about 0.333
    /// s, so one second of holding adds about three steps after the click. Add is checked first.
    /// </summary>
    void Update()
    {
        if (isAddLvBtnPressed || isDecrLvBtnPressed)
        {
            timer += Time.deltaTime;
            if (timer > 0.3333f)
            {
                if (isAddLvBtnPressed)
                {
                    OnAddLvBtnPressHolding();
                }
                else
                {
                    OnDecrLvBtnPressHolding();
                }
                timer = 0;
            }
        }
    }

    #region Press按下按钮
    /// <summary>
    /// Each press clears the opposite flag and restarts the timer, so only one direction repeats
    /// and the first repeat waits a full interval.
    /// </summary>
    public void OnDecrLvBtnPress()
    {
        isAddLvBtnPressed = false;
        isDecrLvBtnPressed = true;
        timer = 0;
    }

    public void OnDecrLvBtnClicked()
    {
        DecrLv(1);
    }

    public void OnDecrLvBtnRelease()
    {
        isDecrLvBtnPressed = false;
    }

    public void OnDecrLvBtnPressHolding()
    {
        DecrLv(10);
    }

    public void OnAddLvBtnPress()
    {
        isAddLvBtnPressed = true;
        isDecrLvBtnPressed = false;
        timer = 0;
    }

    public void OnAddLvBtnClicked()
    {
        AddLv(1);
    }

    public void OnAddLvBtnRelease()
    {
        isAddLvBtnPressed = false;
    }

    public void OnAddLvBtnPressHolding()
    {
        AddLv(10);
    }
    #endregion

    /// <summary>
    /// Ignored while limitType equals CLC_NO. Otherwise it clamps at the maximum and wraps from the
    /// maximum to the minimum: with a range of 20..50, 45 + 10 gives 50 and 50 + 10 gives 20.
    /// </summary>
    private void AddLv(int n)
    {
        if (limitType == (int)EmClubLimitCond.CLC_NO)
        {
            return; 
        }

        if (limitLevel >= limitMaxLevel)
        {
            limitLevel = limitMinLevel;
        }
        else if (limitLevel >= limitMaxLevel - n)
        {
            limitLevel = limitMaxLevel;
        }
        else
        {
            limitLevel = limitLevel + n;
        }
        SetData();
    }

    /// <summary>
    /// Mirror of AddLv: with a range of 20..50, 25 - 10 gives 20 and 20 - 10 wraps to 50.
    /// </summary>
    private void DecrLv(int n)
    {
        if (limitType == (int)EmClubLimitCond.CLC_NO)
        {
            return; 
        }
        
        if (limitLevel <= limitMinLevel)
        {
            limitLevel = limitMaxLevel;
        }
        else if (limitLevel <= limitMinLevel + n)
        {
            limitLevel = limitMinLevel;
        }
        else
        {
            limitLevel = limitLevel - n;
        }
        SetData();
    }
}
