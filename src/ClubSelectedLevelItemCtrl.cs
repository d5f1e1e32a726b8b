/*
 * A grid cell for one club battle level in the selection list. SetInfo sets the level name, the
 * lock text and whether the checkbox can be used, based on the club's level, the player's job
 * permission (chooseCopy), ClubBattleDataCenter.openLevel and whether it is fighting time.
 * Checking the box writes the level into ClubBattleDataCenter.selectLevel, but only for opened
 * levels; for any other level it pops a tip instead. Clicking the cell shows the level's rewards,
 * and OnClickCheckBoxOnDisable explains why a level cannot be picked.
 */
using UnityEngine;

public class ClubSelectedLevelItemCtrl : UISuperGridItemCtrl
{
    private const string LEVEL_OPENLEVEL_DES = "CLUB_SELECTEDLEVEL_SHOWLEVEL";
    private const string LEVEL_OPENLEVEL_LIMIT = "club_selectedlevel_openlevel_limit";
    private const string PERMISSION_LIMIT = "club_selectedlevel_permission_limit";
    private const string FIGHTTIME_LIMIT = "club_selectedlevel_fighttime_limit";
    private const string LEVEL_WAVE_LIMIT = "club_selectedlevel_openlevel_limit_byWave";
    public UILabel levelNameLable;
    public UILabel openLevel;
    public UIToggle checkBoxBtn;//CheckBoxCtrl触发脚本
    public GameObject alreadyOpen; //已开放关卡，显示openLevel
    public UIButton showOnDisable;

    private ClubLevelTemplateVO levelData;

    void Start()
    {
        // EventDelegate.Set replaces any delegates already on onChange, so SetCheckBoxState is the
        // only handler.
        EventDelegate.Set(checkBoxBtn.onChange, SetCheckBoxState);
    }
	
    public override void SetInfo(UISuperGridItemInfo data)
    {
        levelData = (ClubLevelTemplateVO)data.mDataBase;
        if (levelData == null)
        {
            return;
        }
        levelNameLable.text = StormLocalization.Get(levelData.levelName);
        
        string str = string.Empty;
        // If the club's level is below the level's openLevel, the text shows the required club
        // level. Otherwise it shows the wave-limit text.
        if (ClubDataCenter.clubInfo.lv < levelData.openLevel)
        {
            str = string.Format(StormLocalization.Get(LEVEL_OPENLEVEL_DES), levelData.openLevel);
        }
        else
        {
            str = string.Format(StormLocalization.Get(LEVEL_WAVE_LIMIT));
        }
        openLevel.text = str;

        // chooseCopy 0 hides the checkbox and disables both its button and showOnDisable. With
        // chooseCopy 1, the checkbox button is enabled only when levelID is at most openLevel and
        // it is fighting time; otherwise showOnDisable is enabled instead.
        if (ClubDataCenter.myInfo != null && ClubDataCenter.myJobTempData.chooseCopy == 0)
        {
            checkBoxBtn.gameObject.SetActive(false);
            showOnDisable.isEnabled = false;
            (checkBoxBtn.GetComponent("UIButton") as UIButton).isEnabled = false;
        }
        else if (ClubDataCenter.myJobTempData.chooseCopy == 1)
        {
            checkBoxBtn.gameObject.SetActive(true);
            if (ClubBattleDataCenter.openLevel < levelData.levelID || !ClubBattleDataCenter.IsFighting())
            {
                (checkBoxBtn.GetComponent("UIButton") as UIButton).isEnabled = false;
                showOnDisable.isEnabled = true;
            }
            else
            {
                showOnDisable.isEnabled = false;
                (checkBoxBtn.GetComponent("UIButton") as UIButton).isEnabled = true;
            }
        }
        // The currently selected level's checkbox is shown and checked even when the permission
        // check above hid it.
        if (ClubBattleDataCenter.selectLevel == levelData.levelID)
        {
            checkBoxBtn.gameObject.SetActive(true);
            checkBoxBtn.Set(true);
        }
        else
        {
            checkBoxBtn.Set(false);
        }

        // For example, with openLevel 3, levels 1 to 3 show alreadyOpen, while level 4 shows the
        // openLevel text.
        bool flag = (levelData.levelID <= ClubBattleDataCenter.openLevel);
        alreadyOpen.SetActive(flag);
        openLevel.gameObject.SetActive(!flag);
    }

    /// <summary>
    /// 选中此关卡
    /// </summary>
    private void SetCheckBoxState()
    {
        // Only reacts when the box becomes checked; unchecking does nothing.
        if (checkBoxBtn.value && levelData != null)
        {
            if (ClubBattleDataCenter.openLevel < levelData.levelID)//未开放的关卡
            {
                string str = string.Format(StormLocalization.Get(LEVEL_OPENLEVEL_LIMIT), levelData.openLevel);
                UIPopTipsManager.PopText(str);
            }
            else
            {
                ClubBattleDataCenter.selectLevel = levelData.levelID;
            }
        }
    }

    /// <summary>
    /// 点击关卡查看关卡产出奖励
    /// </summary>
    public override void OnClick()
    {
        if (levelData != null)
        {
            ClubBattleDataCenter.ShowOneLevelReward(levelData.levelID);
        }
    }

    /// <summary>
    /// 未开启状态点击后
    /// </summary>
    public void OnClickCheckBoxOnDisable()
    {
        if (levelData != null)
        {
            // Fighting time is checked first, so outside fighting time only the time tip appears,
            // even for a locked level.
            if (!ClubBattleDataCenter.IsFighting())   //未在战斗时间段
            {
                UIPopTipsManager.PopText(StormLocalization.Get(FIGHTTIME_LIMIT));
                return;
            }

            if (ClubBattleDataCenter.openLevel < levelData.levelID)//未开放的关卡
            {
                string str = string.Format(StormLocalization.Get(LEVEL_OPENLEVEL_LIMIT), levelData.openLevel);
                UIPopTipsManager.PopText(str);
            }
        }
    }
}
