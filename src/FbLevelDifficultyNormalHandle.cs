/*
 * Normal difficulty handler. Init borrows the panel's labels and up/down buttons, once. SetMap
 * opens a chapter in normal mode and writes the chapter number, name and buttons straight away.
 * OnOpenAnimationFinished points at the newest normal level or at the arrowed level. It also plays
 * the open-level effect when isSpecialWaveFunctionOpened is set, and pops a notice naming the
 * newest special wave when isNewSpecialWaveOpenedNoticePlay is set. Chapter stepping goes through
 * SetMap, as in the other handlers.
 */
using UnityEngine;
using FengBao_StaticData;

public class FbLevelDifficultyNormalHandle : FbLevelDifficulyBaseHandler
{   
    public void Init(UIFbLevelPanel uiFbLevelPanel)
    {
        if (isInit)
            return;
        this.uiFbLevelPanel = uiFbLevelPanel;
        lblName = uiFbLevelPanel.lblName;
        lblBattleNumber = uiFbLevelPanel.lblBattleNumber;
        btnNextUnit = uiFbLevelPanel.btnNextUnit;
        btnPreUnit = uiFbLevelPanel.btnPreUnit;
        btnPreUnit.gameObject.SetActive(false);
        btnNextUnit.gameObject.SetActive(false);
        isInit = true;
    }

    public override void SetMap(FbLevelMap map, int chapter)
    {
        if (chapterID < 0)
            return;
        myLevelMap = map;
        chapterID = chapter;

        myLevelMap.Open(chapterID, EmFbDifficulty.Normal);
        // The one-argument chapter lookup is used here, while the elite and nightmare handlers
        // pass a flag.
        chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(chapter);
        lblBattleNumber.text = string.Format(StormLocalization.Get("chapterNumber{0}"), UIFbLevelPanel.GetChapterNumber(chapter));//第 x 章
        lblName.text = StormLocalization.Get(chapterInfoData.chapterInfoName);
        SetNextPrevBtn(); 
    }
    /// <summary>
    /// 切换上下一关
    /// </summary>
    public override void SetNextPrevBtn()
    {
        // The buttons are bounded only by chapter 1 and the panel's maxChapterID, with no extra
        // progress check as in the nightmare handler.
        btnPreUnit.gameObject.SetActive(chapterID > 1);
        btnNextUnit.gameObject.SetActive(chapterID < UIFbLevelPanel.maxChapterID);
    }

    public override void OnOpenAnimationFinished()
    {
        FbLevelMark mark = myLevelMap.myLevelMark;
        // 设置节点可以添加装饰物。
        mark.EnableGuideMountPoints();


        if (RoleDataCenter.isNewNormalWaveOpened)
        {
            // The hundreds digit picks the mark, 1-based; a digit of 0 maps to the last mark.
            int index = RoleDataCenter.roleInfoData.roleWarBean.maxWave / 100 % 10;
            FbLevelItemMark item = mark.itemMarks[index > 0 ? index - 1 : mark.itemMarks.Length - 1];
            if (item != null)
            {
                myLevelMap.OpenLevelStart(item.itemID - 1);
            }
        }
        else
        {
            foreach (FbLevelItemMark item in mark.itemMarks)
            {
                if (item.item != null)
                {
                    // Marks hold level IDs here, so the arrow wave is divided by 100. Example:
                    // wave 10305 matches the mark with level 103.
                    if (item.waveOrLevelID == UIFbLevelPanel.curShowArrowWaveID / 100)
                    {
                        UIFbLevelPanel.PlayArrowEffect(item.item.gameObject);
                    }
                }
            }
        }

        // The flag is cleared after playing, so the effect plays once for each time the flag is
        // set.
        if (RoleDataCenter.isSpecialWaveFunctionOpened)
        {
            myLevelMap.effectOpenLevel.Play();
            RoleDataCenter.isSpecialWaveFunctionOpened = false;
        }


        // The level ID is maxWaveEssence / 100; for example, 10305 gives level 103. The flag is
        // cleared first, and the notice is skipped if either template is missing.
        if (RoleDataCenter.isNewSpecialWaveOpenedNoticePlay)
        {
            RoleDataCenter.isNewSpecialWaveOpenedNoticePlay = false;
            BattleNormalSetVO battleWave = BattleNormalSetVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);
            BattleLevelInfoVO battleLv = BattleLevelInfoVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence / 100);

            if (battleWave != null && battleLv != null)
            {
                UIPopTipsManager.PopText(string.Format(StormLocalization.Get("New_SpecialWave_Opened"), StormLocalization.Get(battleLv.levelInfoName), StormLocalization.Get(battleWave.levelInfoName)));
            }
        }
       
    }

    public override void OnNextBtnClicked()
    {
        uiFbLevelPanel.BeforeChangeMap();
        SetMap(myLevelMap, (chapterID + 1));
        uiFbLevelPanel.ShowLeftRightMap();
    }

    public override void OnPrevBtnClicked()
    {
        uiFbLevelPanel.BeforeChangeMap();
        SetMap(myLevelMap, (chapterID - 1));
        uiFbLevelPanel.ShowLeftRightMap();
    }
}
