/// <summary>
/// The result of challenging an arena rival five times, opened with the GC_Grab_Result_Msg: the silver of each fight.
/// </summary>
public class ArenaChallenge5TimesResultpanel : UIPanelCtrlBase
{
    public UILabel[] fightLabels;

    protected override void _OnOpen(params object[] obj)
    {
        GC_Grab_Result_Msg msg = (GC_Grab_Result_Msg)obj[0];
        for (int i = 0; i < fightLabels.Length; i++)
        {
            fightLabels[i].gameObject.SetActive(i < msg.rewardsList.Count);
            if (i < msg.rewardsList.Count && msg.rewardsList[i].rewardDataList.Count > 0)
            {
                fightLabels[i].text = msg.rewardsList[i].rewardDataList[0].rewardCount.ToString();
            }
        }
    }

    public void OnOkBtnClicked()
    {
        CloseClick();
    }
}
