using UnityEngine;

/// <summary>
/// Combined horn banner: each broadcast handed in shows at once as a TopCombineNotice that stays
/// for a while and slides away (a repeating CombineBroadcastWithCD hands its broadcast in at each
/// interval). The panel closes when nothing is showing.
/// </summary>
public class UICombineHornPanel : UIPanelCtrlBase
{
    public static UICombineHornPanel instance;

    public Transform noticeRoot;
    public GameObject noticePrefab;

    private int showingCount;

    public static void AddTVNotice(Broadcast notice)
    {
        if (UIPanelManagerGlobal.instance == null)
        {
            return;
        }
        if (instance == null || !instance.isUIActive)
        {
            UIPanelManagerGlobal.instance.OpenPanelIndependent("Global/UICombineHornPanel");
        }
        instance.Show(notice);
    }

    /// <summary>
    /// A repeating broadcast that has played out; the panel goes once its last notice is gone.
    /// </summary>
    public static void RemoveNoticeFromPool(CombineBroadcastWithCD notice)
    {
        if (instance != null && instance.showingCount <= 0)
        {
            instance.uimgr.ClosePanel(instance._panelID);
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
    }

    protected override void _OnClose()
    {
        instance = null;
    }

    void Show(Broadcast notice)
    {
        TopCombineNotice ctrl = NGUITools.AddChild(noticeRoot.gameObject, noticePrefab).GetComponent<TopCombineNotice>();
        ctrl.SetInfo(notice);
        showingCount++;
    }

    public void OnOneNoticeFinished(int channel)
    {
        showingCount--;
        if (showingCount <= 0)
        {
            showingCount = 0;
            uimgr.ClosePanel(_panelID);
        }
    }
}
