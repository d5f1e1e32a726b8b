/*
 * Runs the level-up notice panel. On open it asks DynamicDataCenter for player info with
 * SetRoleInfo as the callback, sets the static isOpened flag, fires a guide event and clears
 * RoleDataCenter.isShowLevelUpPanel. SetRoleInfo fills the old and new level, strength and energy,
 * plus up to two new-function items. The OK button closes the panel and shows the share jump
 * panel. While the guide has work, it then either restores the main city panels and fires the
 * closed guide event, or starts the city scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelUpNotePanel : UIPanelCtrlBase
{
    public UILabel labelLevelFrom;
    public UILabel labelLevelTo;
    public UILabel labelStrengthFrom;
    public UILabel labelStrengthTo;
    public UILabel labelEnergyFrom;
    public UILabel labelEnergyTo;
    public List<LevelUpItem> levelUpItemList;

    /// <summary>
    /// Static so other code can tell whether the notice is up without a panel reference; cleared
    /// both on close and on OK.
    /// </summary>
    public static bool isOpened = false;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();

        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, this.SetRoleInfo, true);

        isOpened = true;

        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.LevelUpNotePanelOpened, 0);

        RoleDataCenter.isShowLevelUpPanel = false;
    }

    protected override void _OnClose()
    {
        base._OnClose();

        // Removing the callback registered in _OnOpen keeps SetRoleInfo from running for a closed
        // panel.
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, this.SetRoleInfo);
        isOpened = false;
    }

    public void SetRoleInfo(params object[] paras)
    {
        int roleLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;

        // The previous level is taken as the current level minus one, so level 10 shows 9 to 10.
        this.labelLevelFrom.text = (roleLevel - 1).ToString();
        this.labelLevelTo.text = roleLevel.ToString();

        // The from values come from RoleDataCenter's last recorded strength and energy, and the to
        // values come from the current ones.
        this.labelStrengthFrom.text = RoleDataCenter.lastPhysical.ToString();
        this.labelEnergyFrom.text = RoleDataCenter.lastEnergy.ToString();

        this.labelStrengthTo.text = RoleDataCenter.strengthEnergyInfo.physical.ToString();
        this.labelEnergyTo.text = RoleDataCenter.strengthEnergyInfo.energy.ToString();


        // Only the first two entries are shown; a null list leaves both items as they were.
        List<NewFunctionTemplateVO> newFunctionOpenData = StaticDataCenter.GetNewFunctionOpenData(roleLevel, 2);
        if(newFunctionOpenData != null)
        {
            if(newFunctionOpenData.Count > 0)
            {
                levelUpItemList[0].SetLevelUpFunctionInfo(newFunctionOpenData[0].functionNameLang, newFunctionOpenData[0].desID, newFunctionOpenData[0].openLv, (int)newFunctionOpenData[0].picture);
            }
            levelUpItemList[0].gameObject.SetActive(newFunctionOpenData.Count > 0);
            if (newFunctionOpenData.Count > 1)
            {
                levelUpItemList[1].SetLevelUpFunctionInfo(newFunctionOpenData[1].functionNameLang, newFunctionOpenData[1].desID, newFunctionOpenData[1].openLv, (int)newFunctionOpenData[1].picture);
            }
            levelUpItemList[1].gameObject.SetActive(newFunctionOpenData.Count > 1);
        }
    }

    public void OnOkBtnClicked()
    {
        this.CloseClick();

        isOpened = false;

        //显示完成分享任务界面
        ShareDataCenter.ShowShareJumpPanel();

        //引导后做的处理
        if(BeginnersGuideLogic.HasNewFunctionTipToShow() || BeginnersGuideLogic.IsPlaying())
        {
            if (Main.IsInCity())
            {
                UIPanelManagerLocal.instance.ClearPanel(true);

                UIPanelCtrlBase mainCityPanel = null;
                mainCityPanel = UIPanelManagerLocal.instance.GetPanelSimply("City/MainCityUIPanel");
                if (mainCityPanel != null)
                {
                    mainCityPanel.ShowPanelFromManager();
                }

                mainCityPanel = UIPanelManagerLocal.instance.GetPanelSimply("City/SceneUIPanelCity");
                if (mainCityPanel != null)
                {
                    mainCityPanel.ShowPanelFromManager();
                }

                //关闭奖励panel
                UIPanelManagerGlobal.instance.ClosePanel("Global/CommonRewardPanel", false);

                //处理引导
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.LevelUpNotePanelClosed, 0);
            }
            else
            {
                Main.StartCityScene();
            }
        }
    }
}
