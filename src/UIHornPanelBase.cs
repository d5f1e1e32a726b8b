using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Top banner for horn broadcasts (UIPlayerHornPanel, UISystemHornPanel): the pooled broadcasts scroll
/// past one at a time from bottomRight to bottomLeft; the panel closes when the pool is empty. Each
/// panel opens from "Global/" and its class name.
/// </summary>
public abstract class UIHornPanelBase<TPanel, TNotice> : UIPanelCtrlBase
    where TPanel : UIHornPanelBase<TPanel, TNotice>
    where TNotice : TopHornNoticeBase
{
    public static TPanel instance;
    protected static readonly List<Broadcast> noticePool = new List<Broadcast>();

    public Transform bottomLeft;
    public Transform bottomRight;
    public GameObject noticePrefab;

    private TNotice curNotice;

    public static void AddTVNoticeToPool(Broadcast notice)
    {
        noticePool.Add(notice);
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
            noticePool.Insert(0, notice);
        }
        if (noticePool.Count == 0 || Main.IsInBattle() || UIPanelManagerGlobal.instance == null)
        {
            return;
        }
        if (instance == null || !instance.isUIActive)
        {
            UIPanelManagerGlobal.instance.OpenPanelIndependent("Global/" + typeof(TPanel).Name);
        }
        else
        {
            instance.ShowNext();
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        instance = (TPanel)this;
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
        if (noticePool.Count == 0)
        {
            uimgr.ClosePanel(_panelID);
            return;
        }
        Broadcast notice = noticePool[0];
        noticePool.RemoveAt(0);
        curNotice = NGUITools.AddChild(bottomRight.parent.gameObject, noticePrefab).GetComponent<TNotice>();
        curNotice.transform.localPosition = bottomRight.localPosition;
        curNotice.SetInfo(notice);
    }

    public void OnOneNoticeFinished(int channel)
    {
        curNotice = null;
        ShowNext();
    }
}
