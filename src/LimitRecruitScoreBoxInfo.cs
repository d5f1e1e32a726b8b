/// <summary>
/// Bundles a score-reward entry with its box status and activity id.
/// </summary>
public class LimitRecruitScoreBoxInfo
{
    public LimitRecruitScoreRewardBean limitRecruitScoreRewardBean;
    public BoxStaus status;
    public int activityId;
}
