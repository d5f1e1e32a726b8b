/*
 * Base for the difficulty handlers of the level panel. It holds the state they share: widgets
 * copied from the panel in each Init, the current chapter, the map and chapter data, and the
 * next-button tip fields. Each virtual hook here does nothing. A handler that doesn't override
 * one, such as ShowNextChapterTip in the normal and nightmare handlers, therefore does nothing for
 * that call.
 */
using UnityEngine;
using FengBao_StaticData;

/// <summary>
/// 关卡界面副本难度处理
/// </summary>
public class FbLevelDifficulyBaseHandler
{
    protected UILabel lblName;//副本名字
    protected UILabel lblBattleNumber;//副本章
    protected UIButton btnNextUnit;//向下的按钮
    protected UIButton btnPreUnit;//向上的按钮
    /// <summary>
    /// 点击往下一章节时弹出提示
    /// </summary>
    protected bool clickNextBtnShowTips = false;
    /// <summary>
    /// Tip text paired with clickNextBtnShowTips; the nightmare handler writes it in
    /// SetNextPrevBtn.
    /// </summary>
    protected string ClickNextBtnShowTips = string.Empty;

    /// <summary>
    /// 副本的章节ID
    /// </summary>
    protected int chapterID = 0;
    protected FbLevelMap myLevelMap;
    protected BattleChapterTemplateVO chapterInfoData;//副本资料    
    protected UIFbLevelPanel uiFbLevelPanel;

    /// <summary>
    /// 防止初始化多次
    /// </summary>
    protected bool isInit=false;

    public virtual void SetMap(FbLevelMap map, int chapter)
    {

    }
    public virtual void SetNextPrevBtn()
    {

    }
    public virtual void OnOpenAnimationFinished()
    {

    }
    public virtual void OnNextBtnClicked()
    {

    }

    public virtual void OnPrevBtnClicked()
    {

    }

    public virtual void ShowNextChapterTip()
    {


    }
}
