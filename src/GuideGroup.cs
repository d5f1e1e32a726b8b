/// <summary>
/// 一个引导组
/// </summary>
public class GuideGroup
{
    public int groupID; //引导组ID
    public int groupIndex; //引导组索引
    public int firstStepIndex; //起始步骤
    public int lastStepIndex; //结束步骤
    public int keyStep; //关键步骤
    public int functionID; //功能开启ID
    public int curStepIndex; //当前步骤

    //为true的则是系统强制的引导，则不显示跳过按钮
    public bool isNewbieForcedGuide = false;

    /// <summary>
    /// 当前步骤
    /// </summary>
    public int curStep
    {
        // One-based position within the group; for example, firstStepIndex 10 and curStepIndex 12
        // give 3.
        get
        {
            return curStepIndex - firstStepIndex + 1;
        }
    }

    /// <summary>
    /// 引导组的步骤数
    /// </summary>
    public int stepCount
    {
        // Counts both ends of the range; for example, steps 10 through 14 give 5.
        get
        {
            return lastStepIndex - firstStepIndex + 1;
        }
    }

    /// <summary>
    /// 是否已经完成
    /// </summary>
    public bool isFinished
    {
        // Becomes true once curStepIndex moves past lastStepIndex, i.e. after the last step
        // completes.
        get
        {
            return curStepIndex > lastStepIndex;
        }
    }

    public override string ToString()
    {
        return string.Format("GuideGroup: groupID = {0}, groupIndex = {1}, curStep = {2}, first = {3}, last = {4}, cur = {5}",
                             groupID, groupIndex, curStep, firstStepIndex, lastStepIndex, curStepIndex);
    }
}
