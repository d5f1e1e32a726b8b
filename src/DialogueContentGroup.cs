/*
 * Tracks one dialogue's span of content indexes and the current position within it.
 */
using UnityEngine;

public class DialogueContentGroup
{
    public int dialogueID;
    public int firstContentIndex;
    public int lastContentIndex;
    public int curContentIndex;

    /// <summary>
    /// 1-based position in the span: first 10, current 12 gives 3.
    /// </summary>
    public int curStep
    {
        get
        {
            return curContentIndex - firstContentIndex + 1;
        }
    }

    public override string ToString()
    {
        return string.Format("DialogueContentGroup: id = {0}, fistIndex = {1}, lastIndex = {2}, curIndex = {3}", 
            dialogueID, firstContentIndex, lastContentIndex, curContentIndex);
    }
}
