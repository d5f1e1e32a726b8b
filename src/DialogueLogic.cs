/*
 * Static controller that plays one dialogue at a time. Init copies the dialogue rows once and
 * sorts them by ID, and group lookup finds the run of adjacent rows that share a dialogueID.
 * PlayDialog resolves that group, stores the end callback and the pause flag, opens the dialogue
 * panel and raises a guide start event. FinishDialogImmediatly resumes the game if the flag is
 * set, closes the panel and calls PlayEnd, which clears curDialogue, runs the callback and raises
 * a finish event. The public static fields hold the state of the current dialogue, and
 * RemoveCurrentData resets them.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DialogueLogic
{
	/// <summary>
	/// Filled and sorted by ID in Init. Group lookup treats the rows of one dialogueID as a
	/// contiguous run in this order, and DialogueContentGroup stores indexes into this list.
	/// </summary>
	private static List<DialogueTemplateVO> dialogueContentList = new List<DialogueTemplateVO>();
    private static bool isInited = false;
    public static DialogueContentGroup curDialogue = null;
    public static VoidDelegate playEndCallback = null;
    public static int waveOpenDlg = -1;
    public static bool pauseGame = false;

    public static void Init()
    {
        // The guard means rows are copied from the data center only once; a second copy would
        // append every row again.
        if(isInited)
        {
            return;
        }

        dialogueContentList.AddRange(DialogueTemplateVODataCenter.instance.array);
        dialogueContentList.Sort(DialogueTemplateCompare);

        isInited = true;
    }

    /// <summary>
    /// 将与某场对话相关的全局数据清除掉
    /// </summary>
    public static void RemoveCurrentData()
    {
        curDialogue = null;
        playEndCallback = null;
        waveOpenDlg = -1;
        pauseGame = false;
    }

    /// <summary>
    /// Orders rows by ascending ID for the sort in Init.
    /// </summary>
    public static int DialogueTemplateCompare(DialogueTemplateVO d1, DialogueTemplateVO d2)
    {
        return d1.ID.CompareTo(d2.ID);
    }

    public static DialogueContentGroup GetDialogueGroupByID(int dialogueID)
    {
        if(!isInited)
        {
            Init();
        }
        // Ids of zero or below return null without a scan.
        if(dialogueID <= 0)
        {
            return null;
        }

        for(int i = 0; i < dialogueContentList.Count; ++i)
        {
            DialogueTemplateVO vo = dialogueContentList[i];
            if(vo.dialogueID == dialogueID)
            {
                // Found the first row of the dialogue; the loop below advances past every
                // following row with the same id. For example, rows 4, 5 and 6 with dialogueID 3
                // give first = cur = 4; the loop stops at i = 7, so last is 6.
                DialogueContentGroup _group = new DialogueContentGroup();
                _group.dialogueID = vo.dialogueID;
                _group.firstContentIndex = i;
                _group.curContentIndex = i;

                ++i;
                while(i < dialogueContentList.Count)
                {
                    if(dialogueContentList[i].dialogueID != dialogueID)
                    {
                        break;
                    }
                    ++i;
                }

                _group.lastContentIndex = i - 1;

                return _group;
            }
        }

        Debug.LogFormat("dialogID = {0} is not found", dialogueID);
        return null;
    }

    /// <summary>
    /// 播放一场对话
    /// </summary>
    /// <param name="dialogID"></param>
    /// <param name="endCallback">播放完毕的回调，无论是否被强制中断播放完毕，都会触发回调</param>
    public static bool PlayDialog(int dialogID, bool _pauseGame = true, VoidDelegate endCallback = null)
    {
        if(!isInited)
        {
            Init();
        }

        if(dialogID <= 0)
        {
            return false;
        }

        // Only one dialogue plays at a time. A second request is rejected here without calling its
        // callback.
        if(curDialogue != null)
        {
            Debug.LogErrorFormat("failed to play [{0}], [{1}] is playing", dialogID, curDialogue.dialogueID);
            return false;
        }

        curDialogue = GetDialogueGroupByID(dialogID);
        if(curDialogue == null)
        {
            // An unknown id still fires the end callback, so a caller that waits on it goes on;
            // curDialogue stays null.
            if(endCallback != null)
            {
                endCallback();
            }

            return false;
        }

        playEndCallback = endCallback;
        pauseGame = _pauseGame;

        UIPanelManagerGlobal.instance.OpenPanelIndependent("Global/DialoguePanel");

        PlayStart();

        return true;
    }

    /// <summary>
    /// The game is resumed only if this dialogue paused it, and the panel is closed before PlayEnd
    /// clears curDialogue, so a dialogue that the end callback starts keeps its panel.
    /// </summary>
    public static void FinishDialogImmediatly(bool callback)
    {
        if(pauseGame)
        {
            Main.Resume();
        }
        UIPanelManagerGlobal.instance.ClosePanel("Global/DialoguePanel", false);

        PlayEnd(callback);
    }

    public static bool IsPlaying()
    {
        return curDialogue != null;
    }

    public static void PlayStart()
    {
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DialoguePlayStarted, curDialogue.dialogueID);
    }

    public static void PlayEnd(bool callback = true)
    {
        // Cleared before the callback runs, so the callback can start another dialogue through
        // PlayDialog without being rejected as busy.
        curDialogue = null;

        if(playEndCallback != null && callback)
        {
            playEndCallback();
        }

        // The finish event carries 0 rather than the id of the dialogue that ended.
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DialoguePlayFinished, 0);
    }

    public static DialogueTemplateVO GetDialogueTemplateVOByIndex(int index)
    {
        // Out-of-range indexes, including -1, return null instead of throwing.
        if (index < 0 || index >= dialogueContentList.Count)
        {
            return null;
        }
        return dialogueContentList[index];
    }
    public static void SetOpenNewWaveDlg(int waveID)
    {
        WaveDialogueTemplateVO vo = WaveDialogueTemplateVODataCenter.GetTemplateVO(waveID, false);
        // waveOpenDlg changes only when the wave has a positive waveStart; otherwise the previous
        // value stays, which is -1 after RemoveCurrentData.
        if (vo != null && vo.waveStart > 0)
        {
            waveOpenDlg = vo.waveStart;
        }
    }
}
