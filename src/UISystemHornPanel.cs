using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Top banner for system broadcasts: the pooled broadcasts scroll past one at a time from
/// bottomRight to bottomLeft; the panel closes when the pool is empty.
/// </summary>
public class UISystemHornPanel : UIPanelCtrlBase
{
    public static UISystemHornPanel instance;
    public static List<Broadcast> systemNoticePoolLst = new List<Broadcast>();

    public Transform bottomLeft;
    public Transform bottomRight;
    public GameObject noticePrefab;

    private TopSystemNotice curNotice;

    public static void AddTVNoticeToPool(Broadcast notice)
    {
        systemNoticePoolLst.Add(notice);
        AddTVNotice(null);
    }

    /// <summary>
    /// A notice given here goes first in the pool; null only starts playing what is pooled, e.g.
    /// after a scene load.
    /// </summary>
    public static void AddTVNotice(Broadcast notice)
    {
        if (notice != null)
        {
            systemNoticePoolLst.Insert(0, notice);
        }
        if (systemNoticePoolLst.Count == 0 || Main.IsInBattle() || UIPanelManagerGlobal.instance == null)
        {
            return;
        }
        if (instance == null || !instance.isUIActive)
        {
            UIPanelManagerGlobal.instance.OpenPanelIndependent("Global/UISystemHornPanel");
        }
        else
        {
            instance.ShowNext();
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        ShowNext();
    }

    protected override void _OnClose()
    {
        instance = null;
    }

    void ShowNext()
    {
        if (curNotice != null)
        {
            return;
        }
        if (systemNoticePoolLst.Count == 0)
        {
            uimgr.ClosePanel(_panelID);
            return;
        }
        Broadcast notice = systemNoticePoolLst[0];
        systemNoticePoolLst.RemoveAt(0);
        curNotice = NGUITools.AddChild(bottomRight.parent.gameObject, noticePrefab).GetComponent<TopSystemNotice>();
        curNotice.transform.localPosition = bottomRight.localPosition;
        curNotice.SetInfo(notice);
    }

    public void OnOneNoticeFinished(int channel)
    {
        curNotice = null;
        ShowNext();
    }
}
