using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Lists the share tasks. _OnOpen registers four DynamicDataCenter callbacks and _OnClose removes
/// them again. Each callback redraws the grid from ShareDataCenter.shareList, which ShareDataCenter
/// sorts before it notifies.
/// </summary>
public class UIShareFundPanel : UIPanelCtrlBase {
    public UISuperGrid grid;
    public GameObject itemPerfab;

    protected override void _OnOpen(params object[] obj) {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.ShareList, ShareList, true);
        DynamicDataCenter.RequestData(EmDataType.UpdateShare, UpdateShare, true);
        DynamicDataCenter.RequestData(EmDataType.ShareReturn, ShareReturn, true);
        DynamicDataCenter.RequestData(EmDataType.GiveShareReward, GiveShareReward, true);
    }

    protected override void _OnClose() {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.ShareList, ShareList);
        DynamicDataCenter.RemoveCallBack(EmDataType.UpdateShare, UpdateShare);
        DynamicDataCenter.RemoveCallBack(EmDataType.ShareReturn, ShareReturn);
        DynamicDataCenter.RemoveCallBack(EmDataType.GiveShareReward, GiveShareReward);
    }

    public void ShareList(params object[] paras) {
        RefreshGrid(ShareDataCenter.shareList);
    }

    public void UpdateShare(params object[] paras) {
        // UpdateShare, ShareReturn and GiveShareReward ignore a notification with no parameters;
        // ShareList redraws regardless.
        if (paras.Length <= 0)
            return;
        RefreshGrid(ShareDataCenter.shareList);
    }

    public void ShareReturn(params object[] paras) {
        if (paras.Length <= 0)
            return;
        RefreshGrid(ShareDataCenter.shareList);
    }

    public void GiveShareReward(params object[] paras) {
        if (paras.Length <= 0)
            return;
        RefreshGrid(ShareDataCenter.shareList);
    }

    void RefreshGrid(List<Share> shareList) {
        // Any change redraws the whole list.
        grid.SetInfoList(shareList, itemPerfab, false, false);
    }
}
