/// <summary>
/// Serializable record holding a resumeNum with a start and an end time.
/// </summary>
[System.Serializable]
public class strengthResumeTemplateVO
{
    public int ID;
    public int resumeNum;
    public long resumeStartTime;
    public long resumeEndTime;
}
