/*
 * Lets the player pick how many sweep runs of a normal wave to buy, within fixed bounds, and shows
 * the energy cost before sending a start request. _OnOpen stores the wave template and sets the
 * maximum and the current count. The SaoDangTimes setter keeps the cost label, count label and
 * both buttons in step with the count. SaoDang checks stars and energy, then sends the request
 * with the chosen count.
 */
using System;
using UnityEngine;
using FengBao_StaticData;

public class FbSaoDangUIpanel : UIPanelCtrlBase 
{
    public UIButton btnReduceTimes;
    public UISprite imgReduce;
    public UIButton btnAddTimes;
    public UISprite imgAdd;
    public UILabel lblSaoDangTimes;
    public UILabel lblSaoDangMaxTimes;
    public UILabel lblConsume;

    System.Int32 saoDangTimes;
    System.Int32 saoDangMaxTimes;

    BattleNormalSetVO battleWaveData;
    int starNum;
    /// <summary>
    /// Every write sets the cost label to powerCast times the count, e.g. 6 × 4 = 24. It greys the
    /// reduce button at 0 and the add button at the maximum, so SaoDangMaxTimes must be set first
    /// for the comparison to use the new bound.
    /// </summary>
    private int SaoDangTimes
    {
        get { return saoDangTimes; }
        set
        {
            saoDangTimes = value;
            lblConsume.text = (battleWaveData.powerCast * saoDangTimes).ToString();

            if (saoDangTimes == 0)
            {
                btnReduceTimes.isEnabled = false;
                imgReduce.color = Color.gray;
            }
            else
            {
                btnReduceTimes.isEnabled = true;
                imgReduce.color = Color.white;
            }

            if (saoDangTimes == SaoDangMaxTimes)
            {
                btnAddTimes.isEnabled = false;
                imgAdd.color = Color.gray;
            }
            else
            {
                btnAddTimes.isEnabled = true;
                imgAdd.color = Color.white;
            }

            lblSaoDangTimes.text = value.ToString();
        }
    }

    private int SaoDangMaxTimes
    {
        get{return saoDangMaxTimes;}
        set 
        {
            saoDangMaxTimes = value;
            lblSaoDangMaxTimes.text = value.ToString();
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        battleWaveData = (BattleNormalSetVO)obj[0];
        if (EnumCollection.IsNormal(battleWaveData))
        {
            // The maximum is the configured replay limit minus obj[1], so a limit of 10 with 3 in
            // obj[1] gives 7, and the count starts at that maximum. For waves that are not normal,
            // neither value is set here.
            SaoDangMaxTimes = (battleWaveData.rePlayTimes - (int)obj[1]);
            SaoDangTimes = saoDangMaxTimes;
        }
        starNum = (int)obj[2];
    }

    public void AddSaoDangTime()
    {
        if(SaoDangTimes == SaoDangMaxTimes)
        {
            return;
        }
        SaoDangTimes += 1;
    }

    public void ReduceSaoDangTime()
    {
        // Stops at 1, so this method never brings the count down to 0.
        if(SaoDangTimes < 2)
        {
            return;
        }
        SaoDangTimes -= 1;
    }

    public void Cancel()
    {

    }

    public void SaoDang()
    {
        // Fewer than 3 stars blocks the sweep, with a different notice for zero stars than for one
        // or two.
        if(starNum < 3)
        {
            if (starNum == 0)
            {
                MUtils.ShowNotice(StormLocalization.Get("Fb_SaoDang_PassWave_First"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            else
            {
                MUtils.ShowNotice(StormLocalization.Get("Fb_SaoDang_PassWave_Need_3Star"), gameObject, string.Empty, string.Empty, string.Empty, string.Empty); 
            }
            return;
        }
        // Cost is checked against current physical energy for the whole count, so 4 runs at 6 each
        // need at least 24.
        if (battleWaveData.powerCast * saoDangTimes > RoleDataCenter.strengthEnergyInfo.physical)
        {
            UIPopTipsManager.PopText("体力值不足！", true, "ffffff");
            return;
        }
        WarCGMessage.CG_War_Start(1, battleWaveData.waveID, SaoDangTimes, true);
    }
}
