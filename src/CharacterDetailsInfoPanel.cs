/*
 * Player profile panel. On open it requests player info and strength/energy data with SetRoleInfo
 * and SetStrengthEnergy as callbacks; on close it removes both callbacks and cancels pending
 * invokes. SetRoleInfo fills name, avatar, level, UID, experience and currencies from
 * RoleDataCenter and the level's PlayerExpTemplateVO. Strength and energy refresh once a second
 * from two sources: the timer in Update and the self-rescheduling Invoke in UpdateStrengthEnergy.
 * The buttons copy the UID or open other city panels.
 */
using UnityEngine;

public class CharacterDetailsInfoPanel : UIPanelCtrlBase
{
    public GameObject cdkBtn;
    //角色头像
    public UIImageCtrl headImg;
    public UILabel labelName;
    public UILabel labelLevel;
    public UILabel labelUID;
    //经验
    public UILabel labelExp;
    public UISlider sliderExp;
    //体力
    public UILabel labelStrength;
    public UILabel labelStrengthCD;
    public UILabel labelStrengthFullCD;
    public GameObject objStrengthYiHuiMan;
    public GameObject objStrengthWeiHuiMan;
    //热情值
    public UILabel labelEnergy;
    public UILabel labelEnergyCD;
    public UILabel labelEnergyFullCD;
    public GameObject objEnergyYiHuiMan;
    public GameObject objEnergyWeiHuiMan;
    //钻石
    public UILabel labelGold;
    public UILabel labelDiamond;
    //荣誉点
    public UILabel labelHoner;
    
    public UILabel labelHeroInTeamNumber;

    /// <summary>
    /// Seconds accumulated by Update since the last strength/energy refresh; reset on open, on
    /// close and each time it reaches 1.
    /// </summary>
    public float curTimeCD;

	protected override void _OnOpen(params object[] obj)
	{
        curTimeCD = 0;
        ArenaDataCenter.RequestArenaEmbattle(true);
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetRoleInfo, true);
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy, true);
        // Nothing in this panel sets cdkBtn active again once it is hidden.
        if (FunctionOpenMgr.CheckFunctionOffByGM(36))
        {
            cdkBtn.SetActive(false);
        }
	}

    protected override void _OnClose()
    {
        curTimeCD = 0;
        CancelInvoke();
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetRoleInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy);
    }

    void Update()
    {
        
        // Waits until strengthEnergyInfo exists, then calls SetStrengthEnergy each time a full
        // second has built up.
        if(gameObject.activeInHierarchy){
            if(RoleDataCenter.strengthEnergyInfo==null)return;
		    curTimeCD+=Time.deltaTime;
            if(curTimeCD>=1){
               curTimeCD = 0;
               SetStrengthEnergy();
            }
        }
    }
    public void SetRoleInfo(params object[] paras)
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        {
            Debug.LogError("There is no player info data");
            return;
        }

        int level = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        labelName.text = RoleDataCenter.roleInfoData.roleInfoBean.name;
        headImg.SetImage(RoleDataCenter.roleInfoData.roleInfoBean.image);
        labelLevel.text = "Lv." + level;
        labelUID.text = "UID:" + RoleDataCenter.roleInfoData.roleInfoBean.roleKey;

        PlayerExpTemplateVO pev = StaticDataCenter.GetPlayerExpTemplateVO(level);

        if (pev != null)
        {
            labelExp.text = string.Format("{0}/{1}", RoleDataCenter.roleInfoData.roleInfoBean.curExp, pev.exp);
            // Float division gives the fill fraction; curExp 150 against exp 600 sets the slider
            // to 0.25.
            sliderExp.value = (float)RoleDataCenter.roleInfoData.roleInfoBean.curExp / (float)pev.exp;
            labelHeroInTeamNumber.text = pev.pvpPlayer.ToString();
        }
        else
        {
            Debug.Log(string.Format("player exp template id = {0} is not found", level));
        }
        labelGold.text = RoleDataCenter.roleInfoData.roleResBean.gold.ToString();
        labelDiamond.text = RoleDataCenter.roleInfoData.roleResBean.diamond.ToString();
        labelHoner.text = RoleDataCenter.roleInfoData.roleResBean.exploit.ToString();
    }

    public void SetStrengthEnergy(params object[] paras)
    {
        // CancelInvoke clears every pending Invoke on this component, so each call leaves at most
        // the single UpdateStrengthEnergy scheduled below.
        CancelInvoke();
        UpdateStrengthEnergy();
    }

    public void UpdateStrengthEnergy()
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        {
            Debug.LogError("There is no player info data");
            return;
        }

        if (RoleDataCenter.strengthEnergyInfo == null)
        {
            Debug.LogError("There is no player strength and energy data");
            return;
        }

        int level = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        PlayerExpTemplateVO pev = StaticDataCenter.GetPlayerExpTemplateVO(level);

        if (pev == null)
        {
            Debug.LogError(string.Format("player exp template id = {0} is not found", level));
            return;
        }

        PhysicalInfo temp = RoleDataCenter.strengthEnergyInfo;
        if(temp == null)return;

        int curStrength = temp.physical;
        labelStrength.text = string.Format("{0}/{1}", curStrength, pev.physical);
        // Exactly one of the two objects is shown: objStrengthYiHuiMan when the value is at or
        // above the cap, objStrengthWeiHuiMan when it is below.
        objStrengthYiHuiMan.SetActive(curStrength >= pev.physical);
        objStrengthWeiHuiMan.SetActive(curStrength < pev.physical);
        labelStrengthCD.text = MUtils.GetMinuteSecondString(RoleDataCenter.GetStrengthRestoreOneTime());
        labelStrengthFullCD.text = MUtils.GetTimeString(RoleDataCenter.GetStrengthRestoreFullTime());

        int curEnergy = temp.energy;
        labelEnergy.text = string.Format("{0}/{1}", curEnergy, pev.energy);
        objEnergyYiHuiMan.SetActive(curEnergy >= pev.energy);
        objEnergyWeiHuiMan.SetActive(curEnergy < pev.energy);
        labelEnergyCD.text = MUtils.GetMinuteSecondString(RoleDataCenter.GetEnergyRestoreOneTime());
        labelEnergyFullCD.text =MUtils.GetTimeString(RoleDataCenter.GetEnergyRestoreFullTime());

        // Reschedules whenever either value differs from its cap, above or below. Only when both
        // equal their caps does the one-second chain stop, leaving the timer in Update.
        if(curStrength != pev.physical || curEnergy != pev.energy)
            Invoke("UpdateStrengthEnergy", 1.0f);
    }

    #region 按钮事件
    public void OnBtnCopyUIDClicked()
    {
        AndroidIntraction.CopyText(new object[] { RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString() });
        UIPopTipsManager.PopText(StormLocalization.Get("RoleDetail_button_CopyUID_OK"));
    }

    public void OnBtnChangeIconClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/ChangeIconPanel");
    }

    public void OnBtnChangeNameClicked()
    {
        // The panel is closed before the rename request is sent.
        CloseClick();
        RoleCGMessage.CG_ReFreshname();
    }
    
    public void OnBtnCdkCLick()
    {
		UIPanelManagerLocal.instance.OpenPanel("City/CDKPanel");
	}

    public void OnSettingBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/SetUpPanel");
    }
    #endregion
}
