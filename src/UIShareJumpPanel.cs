using UnityEngine;

/// <summary>
/// Popup that shows one newly unlocked share through the UIShareFundItem on the same GameObject,
/// and closes when that object is clicked.
/// </summary>
public class UIShareJumpPanel : UIPanelCtrlBase {

    protected override void _OnOpen(params object[] obj) {
        base._OnOpen(obj);
    }

    protected override void _OnClose() {
        base._OnClose();
    }

    public void SetInfo(Share share) {
        // A UIShareFundItem is required on this GameObject.
        UIShareFundItem item = gameObject.GetComponent<UIShareFundItem>();
        item.SetData(share);
    }

    void OnClick() {
        CloseClick();
    }
}
