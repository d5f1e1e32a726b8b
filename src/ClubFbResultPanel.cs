/*
 * Shows the win or lose title at the end of a club battle. When the title animation finishes, it
 * calls ShowOKBtn, which plays the confirm button animation. Opening the panel reads the end
 * message stored in ClubBattleDataCenter. Confirming starts the club battle scene and then clears
 * that stored message.
 */
using UnityEngine;

public class ClubFbResultPanel : UIPanelCtrlBase
{
    public FbJieSuanWinTitleAnimation wintitleAnimation;
    public FbJieSuanWinTitleAnimation losetitleAnimation;
    public FbJieSuanWinBtnAnimation okBtnAnimation;

    private bool isWin;

    public bool test = false;
    void Update()
    {
        // Setting test in the inspector replays SetData once with the current isWin, then turns
        // the flag off again.
        if (test)
        {
            SetData(isWin);
            test = false;
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        GC_War_End_Msg data = ClubBattleDataCenter.warEndMsg;
        if (data == null)
        {
            Debug.LogError("account data is null");
            return;
        }
        SetData(data.win == 1);
    }

    public void SetData(bool iswin)
    {
        // InitUI hides both titles and the button first, so a replay starts from a fully hidden
        // state.
        InitUI();
        isWin = iswin;
        ShowTitle();
        if (!iswin)
        {
            // A loss is reported to BeginnersGuideLogic.BattleFailed with the argument 1.
            BeginnersGuideLogic.BattleFailed(1);
        }
    }

    public void ShowTitle()
    {
        if (isWin)
        {
            wintitleAnimation.gameObject.SetActive(true);
            wintitleAnimation.Play(ShowOKBtn);//动画播放完毕，显示按钮
        }
        else
        {
            losetitleAnimation.gameObject.SetActive(true);
            losetitleAnimation.Play(ShowOKBtn);
        }
    }
    /// <summary>
    /// 显示点击按钮
    /// </summary>
    public void ShowOKBtn()
    {
        okBtnAnimation.Play(true, null);
    }

    void InitUI()
    {
        wintitleAnimation.gameObject.SetActive(false);
        losetitleAnimation.gameObject.SetActive(false);
        okBtnAnimation.gameObject.SetActive(false);
    }

    /// <summary>
    /// 确认按键
    /// </summary>
    public void OnBtnOK()
    {
        Main.StartClubBattleScene();
        ClubBattleDataCenter.warEndMsg  = null;
    }
}
