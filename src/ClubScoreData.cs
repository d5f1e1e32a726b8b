/// <summary>
/// A club score box: its template and its reward state.
/// </summary>
public class ClubScoreData
{
    public ClubScoreTemplateVO tmpl;
    public ClubScoreRewardState state;
}
