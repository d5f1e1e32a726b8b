using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Top banner for players' horn broadcasts: the pooled broadcasts scroll past one at a time from
/// bottomRight to bottomLeft; the panel closes when the pool is empty.
/// </summary>
public class UIPlayerHornPanel : UIPanelCtrlBase
{
    public static UIPlayerHornPanel instance;
    public static List<Broadcast> playerNoticePoolLst = new List<Broadcast>();

    public Transform bottomLeft;
    public Transform bottomRight;
    public GameObject noticePrefab;

    private TopPlayerNotice curNotice;

    public static void AddTVNoticeToPool(Broadcast notice)
    {
        playerNoticePoolLst.Add(notice);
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
            playerNoticePoolLst.Insert(0, notice);
        }
        if (playerNoticePoolLst.Count == 0 || Main.IsInBattle() || UIPanelManagerGlobal.instance == null)
        {
            return;
        }
        if (instance == null || !instance.isUIActive)
        {
            UIPanelManagerGlobal.instance.OpenPanelIndependent("Global/UIPlayerHornPanel");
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
        if (playerNoticePoolLst.Count == 0)
        {
            uimgr.ClosePanel(_panelID);
            return;
        }
        Broadcast notice = playerNoticePoolLst[0];
        playerNoticePoolLst.RemoveAt(0);
        curNotice = NGUITools.AddChild(bottomRight.parent.gameObject, noticePrefab).GetComponent<TopPlayerNotice>();
        curNotice.transform.localPosition = bottomRight.localPosition;
        curNotice.SetInfo(notice);
    }

    public void OnOneNoticeFinished(int channel)
    {
        curNotice = null;
        ShowNext();
    }
}
