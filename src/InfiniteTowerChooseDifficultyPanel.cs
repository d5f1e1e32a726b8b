/// <summary>
/// The three difficulties of a tower stage, opened with the floor and the stage: each shows its guards' fight power,
/// and a choice challenges the stage at that many stars.
/// </summary>
public class InfiniteTowerChooseDifficultyPanel : UIPanelCtrlBase
{
    public UILabel[] powerLabels;

    private int floor;
    private int stage;

    protected override void _OnOpen(params object[] obj)
    {
        floor = (int)obj[0];
        stage = (int)obj[1];
        for (int i = 0; i < powerLabels.Length; i++)
        {
            EndlessDekaronTemplateVO vo = StaticDataCenter.GetEndlessDekaronTemplate(floor * 100 + stage * 10 + i + 1);
            powerLabels[i].text = vo == null ? string.Empty : vo.fightingForce.ToString();
        }
    }

    public void OnEasyBtnClicked()
    {
        Challenge(1);
    }

    public void OnNormalBtnClicked()
    {
        Challenge(2);
    }

    public void OnHardBtnClicked()
    {
        Challenge(3);
    }

    private void Challenge(int difficulty)
    {
        if (InfiniteTowerPanel.intance.isChallengeBtnClicked)
        {
            return;
        }
        InfiniteTowerPanel.intance.isChallengeBtnClicked = true;
        InfiniteTowerDataCenter.challengeDifficulty = difficulty;
        InfiniteTowerDataCenter.isGoingToFight = true;
        PvpDataCenter.pvpType = EmPVPType.Tower;
        uimgr.ClosePanel(_panelID);
        ClimbCGMessage.CG_Dekaron_Pass(difficulty, true);
    }
}
