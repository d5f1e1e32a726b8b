/*
 * Drives the defeat screen. SetInfo queries each enhancement suggestion, hides the parts, then
 * chains callbacks: the title animation leads to the four-item enhance-ways slide-in, which leads
 * to the back and refight buttons popping in. The two button handlers leave the result screen for
 * another scene.
 */
using UnityEngine;

public class FbJieSuanLoseUIPanel : MonoBehaviour
{
    public FbJieSuanLostTitleAnimation titleAnimation;
    public FbJieSuanWinAwardArrayAnimation enhanceWaysAnimation;
    public FbJieSuanWinBtnAnimation backBtnAnimation;
    public FbJieSuanWinBtnAnimation refightBtnAnimation;

    public FbEnhanceSuggestCtrl[] suggestions;

    // Update is called once per frame
    public bool test = false;
    /// <summary>
    /// Setting test to true in the inspector replays the screen once with a null message.
    /// </summary>
    void Update()
    {
        if (test)
        {
            SetInfo(null);
            test = false;
        }
    }

    public void SetInfo(GC_War_End_Msg msg)
    {
        int num = 0;
        //强化推荐
        for (int i = 0; i < suggestions.Length; i++)
        {
            // GetAndSetOpenState is called on every suggestion before the animations start.
            if (!suggestions[i].GetAndSetOpenState())
            {
                num++;
            }
           
        }

        InitUI();
        ShowTitle();
    }

    public void ShowTitle()
    {
        titleAnimation.gameObject.SetActive(true);
        titleAnimation.Play(ShowEnhanceWays);
    }

    public void ShowEnhanceWays()
    {
        enhanceWaysAnimation.gameObject.SetActive(true);
        // Four items are slid in with no number counting, and ShowBackBtn runs when the last one
        // finishes.
        enhanceWaysAnimation.Play(ShowBackBtn, 4);
    }

    public void ShowBackBtn()
    {
        // Both buttons start scaling on the same frame, and neither has a callback.
        backBtnAnimation.Play(true, null);
        ShowRefightBtn();
    }

    public void ShowRefightBtn()
    {
        refightBtnAnimation.Play(true, null);
    }

    void InitUI()
    {
        titleAnimation.gameObject.SetActive(false);
        enhanceWaysAnimation.gameObject.SetActive(false);
        backBtnAnimation.gameObject.SetActive(false);
        refightBtnAnimation.gameObject.SetActive(false);
    }

    public void OnBtnRefightClicked()
    {
        // The result panel is closed before the next scene is started.
        UIPanelManagerLocal.instance.ClosePanel("Battle/FbJieSuanUIpanel", false);
        Refight();
    }

    void Refight()
    {
        // Wave 100001 restarts through StartFirstBattle, and every other wave goes back to the
        // level map.
        if (Main.waveID != 100001)
            Main.StartLevelMapScene(-1, -1, false);
        else
            BattleFieldDataCenter.StartFirstBattle();
    }

    public void OnBtnReturnToCityClicked()
    {
        Main.StartCityScene();
    }
}
