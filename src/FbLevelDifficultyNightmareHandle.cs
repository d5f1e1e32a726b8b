/*
 * Nightmare difficulty handler, built like the elite one but driven by maxHardWave and by
 * nightmare gift and star data. SetMap opens the map in nightmare mode and sets stars, gifts and
 * box effects, but leaves the labels and buttons alone. OnOpenAnimationFinished writes the labels,
 * then jumps to a newly opened level or marks the arrowed wave. It also shows the help button and
 * calls the panel's ShowEliteAlreadyFightTimes with false. SetNextPrevBtn is the involved part:
 * past maxChapterID it shows the next button only when a chain of progress checks passes, and then
 * prepares a tip for that jump.
 */
using UnityEngine;
using FengBao_StaticData;

public class FbLevelDifficultyNightmareHandle : FbLevelDifficulyBaseHandler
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

    public override void SetMap(FbLevelMap levelMap, int chapterID)
    {
        if (chapterID < 0) return;
        this.myLevelMap = levelMap;
        this.chapterID = chapterID;
        // The nightmare gift lookup returns the same EliteWaveGiftInfo type as the elite one.
        EliteWaveGiftInfo giftInfo = BattleFieldDataCenter.GetNightmareWaveGiftInfo(chapterID);



        myLevelMap.Open(chapterID, EmFbDifficulty.Nightmare);
        chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(chapterID, false);
        uiFbLevelPanel.chapterInfoData = chapterInfoData;
        uiFbLevelPanel.SetAwardBoxStarNumber(BattleFieldDataCenter.GetNightmareStarTotalNumberByChapterID(chapterID));


        uiFbLevelPanel.SetAwardBoxGift(giftInfo != null ? giftInfo.giftInfoList : null);
     

        uiFbLevelPanel.ShowLevelAwardBoxItemEffect();  //更新副本道具
    }

    public override void OnOpenAnimationFinished()
    {
        FbLevelMark mark = myLevelMap.myLevelMark;
        // 设置节点可以添加装饰物。
        mark.EnableGuideMountPoints();

        lblBattleNumber.text = string.Format(StormLocalization.Get("chapterNumber{0}"), UIFbLevelPanel.GetChapterNumber(chapterID));
        // Unlike the elite handler, the data is reloaded before the name label is written, so the
        // name comes from this lookup.
        chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(chapterID, false);
        lblName.text = StormLocalization.Get(chapterInfoData.chapterInfoName);

        if (RoleDataCenter.isNewSpecialWaveOpened)
        {
            //attr索引 600之前的副本平行世界
            int index = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave / 100 % 10;
            // Same hundreds-digit rule as the elite handler, applied to maxHardWave. Example:
            // 20400 gives 204 % 10 = 4, so itemMarks[3]; 20000 gives 0, so the last mark.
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
            RoleDataCenter.isNewSpecialWaveOpened = false;
            RoleDataCenter.isNewSpecialWaveOpenedNoticePlay = false;
        }
        else
        {    
            foreach (FbLevelItemMark item in mark.itemMarks)
            {
                // Marks without wave data are skipped, as well as marks without an item.
                if (item.item != null &&item.battleNormalSetVO!=null)
                {
                    if (item.battleNormalSetVO.waveID == UIFbLevelPanel.curShowArrowWaveID)
                    {
                        UIFbLevelPanel.PlayArrowEffect(item.item.gameObject);
                    }
                }
            }
        }


        // Unlike the elite handler, the help button is shown here.
        uiFbLevelPanel.emHelpBtnObj.gameObject.SetActive(true);

        uiFbLevelPanel.ShowLevelAwardBoxItemEffect();
        uiFbLevelPanel.ShowEliteAlreadyFightTimes(false);
    }

    /// <summary>
    /// 是否显示切换副本按钮
    /// </summary>
    public override void SetNextPrevBtn()
    {
        btnPreUnit.gameObject.SetActive(chapterID > 1);

        // Below maxChapterID the next button is shown and no tip is wanted.
        if (chapterID < UIFbLevelPanel.maxChapterID)
        {
            // 如果小于最大的章节数，则始终显示可往下滑的按钮
            clickNextBtnShowTips = false;
            UpdateNextBtn(true);
        }
        else
        {
            // From here chapterID is at or past maxChapterID, and the checks read the player's
            // highest essence wave. Each failing check hides the button and returns, leaving
            // clickNextBtnShowTips and the tip text as they were.
            BattleNormalSetVO battleWave = BattleNormalSetVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);
            // Hidden when that wave has no hard counterpart or lies in an earlier chapter than
            // this one.
            if (battleWave.hardWaveID <= 0 || battleWave.chapter < chapterID)
            {
                UpdateNextBtn(false);
                return;
            }

            BattleNormalSetVO hardBattleWave = BattleNormalSetVODataCenter.GetTemplateVO(battleWave.hardWaveID);
            // Hidden when the hard counterpart is in the same chapter as the essence wave.
            if (battleWave.chapter== hardBattleWave.chapter)
            {
                UpdateNextBtn(false);
                return;
            }

            // Hidden when no chapter template exists after the essence wave's chapter.
            BattleChapterTemplateVO nextChapterInfo = BattleFieldDataCenter.GetBattleChapterTemplateVO(battleWave.chapter + 1);
            if (nextChapterInfo == null)
            {
                UpdateNextBtn(false);
                return;
            }

            WaveInfo wave = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(battleWave.waveID);
            // Hidden until the essence wave has been cleared with at least one star.
            if (wave == null || wave.star <= 0)
            {
                UpdateNextBtn(false);
                return;
            }

            UpdateNextBtn(true);
            // chapterID is at least maxChapterID here, so the tip is wanted only when the two are
            // equal.
            clickNextBtnShowTips = UIFbLevelPanel.maxChapterID == chapterID;
            // 如果要跳转，则需要给出跳出的文字提示
            if (clickNextBtnShowTips == true)
            {               
                bool isOpenEssenceBattle=false;
                BattleNormalSetVO hardWave = BattleNormalSetVODataCenter
                    .GetTemplateVO(RoleDataCenter.roleInfoData.roleWarBean.maxHardWave);
                // The tip names the level needed to open the next wave when two conditions hold:
                // the template for maxHardWave has a hardWaveID, and special wave info exists for
                // that wave. Otherwise the fixed canOpenHardLevel hint is used.
                if (hardWave.hardWaveID != 0)
                {
                    WaveInfo nextWave = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(hardWave.waveID);
                    if (nextWave != null)
                    {
                        isOpenEssenceBattle = true;
                    }
                }
                if (isOpenEssenceBattle == true)
                {
                    // battleWave is overwritten with the essence wave's hard counterpart, whose
                    // activeLevel fills the tip.
                    battleWave = BattleNormalSetVODataCenter.GetTemplateVO(battleWave.hardWaveID);
                    ClickNextBtnShowTips = string.Format(StormLocalization.Get("OpenNextLevel"), battleWave.activeLevel);
                }
                else
                {                  
                    ClickNextBtnShowTips = StormLocalization.Get("canOpenHardLevel");
                }
            }
        }
    }

    private void UpdateNextBtn(bool isShow)
    {       
        // SetActive is called only when the state actually changes.
        if (isShow!=btnNextUnit.gameObject.activeSelf)
        {
            btnNextUnit.gameObject.SetActive(isShow);
        }       
    }


    public override void OnNextBtnClicked()
    {
        // SetMap in this handler does not refresh the next and prev buttons.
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
