/*
 * Elite difficulty handler for the level panel. Init borrows the panel's name and chapter labels
 * and its up/down buttons, once. SetMap opens the map in elite mode for a chapter and fills the
 * star total, gift box, labels and buttons. OnOpenAnimationFinished either jumps to a newly opened
 * elite level or marks the arrowed wave. The next/prev handlers step chapterID by one and rebuild
 * through SetMap, wrapped by the panel's BeforeChangeMap and ShowLeftRightMap.
 */
using UnityEngine;
using FengBao_StaticData;

public class FbLevelDifficultyEliteHandle : FbLevelDifficulyBaseHandler
{
    public void Init(UIFbLevelPanel uiFbLevelPanel)
    {
        // Repeated calls are ignored, so the widget references are copied only once.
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

    public override void SetMap(FbLevelMap levelMap, int chapterID)
    {
        // Negative chapters are ignored; 0 is accepted.
        if (chapterID < 0) return;
        this.myLevelMap = levelMap;
        this.chapterID = chapterID;
        EliteWaveGiftInfo giftInfo = BattleFieldDataCenter.GetEliteWaveGiftInfo(chapterID);



        myLevelMap.Open(chapterID, EmFbDifficulty.Elite);
        chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(chapterID, true);
        uiFbLevelPanel.chapterInfoData = chapterInfoData;

        uiFbLevelPanel.SetAwardBoxStarNumber(BattleFieldDataCenter.GetEliteStarTotalNumberByChapterID(chapterID));
       
        // With no gift info, the panel gets null for the gift list.
        uiFbLevelPanel.SetAwardBoxGift(giftInfo != null ? giftInfo.giftInfoList : null);


        uiFbLevelPanel.ShowLevelAwardBoxItemEffect();

        lblBattleNumber.text = string.Format(StormLocalization.Get("chapterNumber{0}"), UIFbLevelPanel.GetChapterNumber(chapterID));
        lblName.text = StormLocalization.Get(chapterInfoData.chapterInfoName);

        SetNextPrevBtn();
        

    }

    public override void OnOpenAnimationFinished()
    {


        FbLevelMark mark = myLevelMap.myLevelMark;
        // 设置节点可以添加装饰物。
        mark.EnableGuideMountPoints();


        lblBattleNumber.text = string.Format(StormLocalization.Get("chapterNumber{0}"), UIFbLevelPanel.GetChapterNumber(chapterID));
        lblName.text = StormLocalization.Get(chapterInfoData.chapterInfoName);
        // The labels above use the data SetMap loaded with the flag true. The data reloaded here
        // with false is kept in this handler only and is not passed to the panel.
        chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(chapterID, false);


        if (RoleDataCenter.isNewSpecialWaveOpened)
        {
            // The hundreds digit of maxWaveEssence picks the mark, 1-based, and 0 maps to the last
            // mark. Example: 10305 gives 103 % 10 = 3, so itemMarks[2].
            int index = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence / 100 % 10;
            if (index > 0)
            {
                index--;
            }
            else
            {
                index = mark.itemMarks.Length - 1;
            }

            FbLevelItemMark item = mark.itemMarks[index];
            if (item != null)
            {
                myLevelMap.OpenLevelStart(item.itemID - 1);
            }
            // Both flags are cleared, so the jump happens once per newly opened wave.
            RoleDataCenter.isNewSpecialWaveOpened = false;
            RoleDataCenter.isNewSpecialWaveOpenedNoticePlay = false;
        }
        else
        {            
            foreach (FbLevelItemMark item in mark.itemMarks)
            {
                if (item.item != null)
                {
                    // Otherwise the arrow effect goes on each mark whose wave matches
                    // curShowArrowWaveID.
                    if (item.battleNormalSetVO.waveID == UIFbLevelPanel.curShowArrowWaveID)
                    {
                        UIFbLevelPanel.PlayArrowEffect(item.item.gameObject);
                    }
                }
            }
        }


        uiFbLevelPanel.ShowLevelAwardBoxItemEffect();


        uiFbLevelPanel.emHelpBtnObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置切换副本的按钮
    /// </summary> 
    public override void SetNextPrevBtn()
    {
        btnPreUnit.gameObject.SetActive(chapterID > 1);

        // Past the panel's maxChapterID, the next button stays visible unless this is the last
        // chapter in the constant table.
        if (chapterID < UIFbLevelPanel.maxChapterID)
        {
            btnNextUnit.gameObject.SetActive(true);
        }
        else
        {
            if (chapterID == StaticDataCenter.GetConstVO().maxChapterNum)
            {//修正活动副本一直显示可以往下滑的问题
                btnNextUnit.gameObject.SetActive(false);
                return;
            }
            else
            {
                btnNextUnit.gameObject.SetActive(true);
            }
        }
    }

    public override void OnNextBtnClicked()
    {
        // BeforeChangeMap and ShowLeftRightMap bracket the rebuild for the new chapter.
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

    /// <summary>
    /// 显示下一个章节的提示
    /// </summary>
    public override void ShowNextChapterTip()
    {
        // Builds the tip from the level of the wave in maxWave.
        BattleNormalSetVO Wave = BattleNormalSetVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleWarBean.maxWave);
        BattleLevelInfoVO levelInfo = BattleLevelInfoVODataCenter.GetTemplateVO(Wave.levelID);
        string tipString = string.Format(StormLocalization.Get("FB_Wave_PassNormalCanFight"), StormLocalization.Get(levelInfo.levelInfoName));
        UIPopTipsManager.PopText(tipString);
    }
}
