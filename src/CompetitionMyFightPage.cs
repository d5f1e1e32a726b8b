
/*
 * Shows the player's own battles one card at a time. SetData subscribes SetBattleInfo to battle
 * data and re-asks for the schedule on every status update; SetBattleInfo writes the rounds/wins
 * summary and shows the newest battle. Swipes and prev/next move the shared CurShowbattleInfoIndex
 * in CompetitionDataCenter and play the close animation. The end of that animation plays the show
 * animation and redraws the card at the new index, and OnClose removes both callbacks and hides
 * the page.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace

public class CompetitionMyFightPage : MonoBehaviour
{
    public UILabel battleResultLabel;
    public CompetitionMyBattleItemCtrl mybattleItem;
    public UIAnimManager showAnim;
    public UIAnimManager closeAnim;
    /// <summary>
    /// Mouse y at drag start, compared again on drag end.
    /// </summary>
    private float yPoint;

    public void AskServerForDataByStatus(params object[] param)
    {
        // Parameters are ignored; the answer arrives as battle data and reaches SetBattleInfo.
        ContestCGMessage.CG_Get_SelfScheduleInfo(true);
    }

    public void OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_MyBattleData, SetBattleInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_Status, AskServerForDataByStatus);
        gameObject.SetActive(false);
    }

    public void SetData()
    {
        DynamicDataCenter.RequestData(EmDataType.Competition_MyBattleData, SetBattleInfo, true);
        DynamicDataCenter.RequestData(EmDataType.Competition_Status, AskServerForDataByStatus, true);
        gameObject.SetActive(true);
        // The end of closeAnim drives the redraw after each index change.
        showAnim.playOverCallBack = OnShowAnimationOver;
        closeAnim.playOverCallBack = OnCloseAnimationOver;
    
    }


    public void SetBattleInfo(params object[] param)
    {
        // Rounds are wins plus losses: wincount 3 and failcount 2 print 5 rounds and 3 wins.
        battleResultLabel.text = string.Format(StormLocalization.Get("Competition_XRoundYwin"),
            CompetitionDataCenter.myCurBattleInfo.wincount + CompetitionDataCenter.myCurBattleInfo.failcount,
            CompetitionDataCenter.myCurBattleInfo.wincount);
        // Starts on the newest battle, the last in the list; an empty list leaves the item as it
        // is.
        CompetitionDataCenter.CurShowbattleInfoIndex = CompetitionDataCenter.myCurBattleInfo.battleInfoList.Count - 1;
        if (CompetitionDataCenter.myCurBattleInfo.battleInfoList.Count == 0)
            return;
       mybattleItem.SetInfo(CompetitionDataCenter.myCurBattleInfo.battleInfoList[CompetitionDataCenter.CurShowbattleInfoIndex]);
    }

    void OnCloseAnimationOver()
    {
        showAnim.Play();
        ShowItemData();
    }
    void OnShowAnimationOver()
    {
    }

    /// <summary>
    /// Relies on ShowPreItem and ShowNextItem keeping the index inside the list.
    /// </summary>
    public void ShowItemData()
    {
        mybattleItem.SetInfo(CompetitionDataCenter.myCurBattleInfo.battleInfoList[CompetitionDataCenter.CurShowbattleInfoIndex]);
    }

    /// <summary>
    /// The index stays put at either end of the list.
    /// </summary>
    public void ShowPreItem()
    {
        if (CompetitionDataCenter.CurShowbattleInfoIndex <= 0)
            return;
        CompetitionDataCenter.CurShowbattleInfoIndex--;
        closeAnim.Play();
    }

    public void ShowNextItem()
    {
        if (CompetitionDataCenter.CurShowbattleInfoIndex >= CompetitionDataCenter.myCurBattleInfo.battleInfoList.Count - 1)
            return;
        CompetitionDataCenter.CurShowbattleInfoIndex++;
        closeAnim.Play();
    }

    /// <summary>
    /// Redraws without replaying the show animation.
    /// </summary>
    public void OnCloseAnimEnd()
    {
        ShowItemData();
    
    }

    void OnDragStart()
    {
        yPoint = Input.mousePosition.y;
    }

    void OnDragEnd()
    {
        // Screen y grows upward, so a drag that ends lower (start 400, end 300 gives 100) moves to
        // the previous battle; an upward or zero drag moves to the next.
        if (yPoint - Input.mousePosition.y > 0)
        {
            ShowPreItem();
            TDDebug.LogCompetition("上一个", DebugLevel.Info);
        }
        else
        {
            ShowNextItem();
            TDDebug.LogCompetition("下一个", DebugLevel.Info);
        }

        yPoint = 0;
    }

}
