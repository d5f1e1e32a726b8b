/*
 * Asks RoleDataCenter whether the activity's functionId is opened.
 */
using FengBao_StaticData;

public class ActivityTemplateVOExpand
{
    public static bool IsFunctionOpen(ActivityTemplateVO activityData)
    {
        return RoleDataCenter.IsFunctionOpened(activityData.functionId);
    }
}
