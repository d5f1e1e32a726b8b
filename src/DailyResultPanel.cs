/*
 * Daily result panel that plays a chain of animations: title, then stars, then the award grid,
 * then the OK button. Each step starts from the previous animation's end callback. The war-end
 * message passed on open is kept so the award step can read its rewards after the earlier
 * animations finish.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao;


public class DailyResultPanel : UIPanelCtrlBase
{

    public FbJieSuanWinTitleAnimation titleAnimation;
    public FbJieSuanStarAnimation starAnimation;
    public FbJieSuanWinAwardGridAnimation awardGridAnimation;
    public FbJieSuanWinBtnAnimation okBtnAnimation;

    public AwardGridCtrl awardGrid;

    GC_War_End_Msg resultMsg;       //保存下服务器返回的数据，放着被播完动画后销毁

    /// <summary>
    /// Setting this true replays SetData with the stored message on the next Update, then clears
    /// it.
    /// </summary>
    public bool test;

    private void Update()
    {
        if (test)
        {
            SetData(resultMsg);
            test = false;
        }
    }



    private void InitUI()
    {
        titleAnimation.gameObject.SetActive(false);
        starAnimation.gameObject.SetActive(false);
        awardGridAnimation.gameObject.SetActive(false);
        okBtnAnimation.gameObject.SetActive(false);

    }

    protected override void _OnOpen(params object[] obj)
    {
        // Without an argument the panel logs and shows nothing. The first argument must be a
        // GC_War_End_Msg, or the cast throws.
        if (obj.Length == 0)
        {
            Debug.LogError("params error");
            return;
        }
        GC_War_End_Msg msg = (GC_War_End_Msg)obj[0];
        SetData(msg);
    }

    private void SetData(GC_War_End_Msg data)
    {
        // Everything is hidden first, so a replay restarts the chain from the title.
        InitUI();
        resultMsg = data;
        if (data == null)
        {
            Debug.LogError("account data is null");
            return;
        }
        ShowTitle();
    }



    public void ShowTitle()
    {
        titleAnimation.gameObject.SetActive(true);
        titleAnimation.Play(new AnimationPlayEndDelegate(ShowStar));
    }


    public void ShowStar()
    {
        starAnimation.gameObject.SetActive(true);
        // The star animation is always given 3.
        starAnimation.Play(3, new AnimationPlayEndDelegate(ShowAwardGrid));
       
    }

    public void ShowAwardGrid()
    {
        awardGridAnimation.gameObject.SetActive(true);
        // Only the first reward entry is shown, copied into a new list. With no rewards the grid
        // animation still plays and chains on.
        if (resultMsg.RewardsList!=null&& resultMsg.RewardsList.Count>0  )
        {
            List<RewardData> rewards = new List<RewardData>();
            foreach (var data in resultMsg.RewardsList[0].rewardDataList)
            {
                rewards.Add(data);
            }
            awardGrid.ShowAwards(rewards);
        }
      
        awardGridAnimation.Play(new AnimationPlayEndDelegate(ShowOKBtn));

    }

    public void ShowOKBtn()
    { 
        okBtnAnimation.Play(true, null);
    }

    public void OnBtnReturnToCityClicked()
    {
        // The panel to open is set before switching to the city scene.
        Main.SetChangeScenePanel("City/DailyInstance");
        Main.StartCityScene();
    }
}
