using UnityEngine;

/// <summary>
/// Confirms buying challenge attempts: shows the price and the count, and OK calls the opener's
/// method, named when opening, on the opener's object.
/// </summary>
public class UIDailyBuyChallege : UIPanelCtrlBase
{
    public UILabel lblPrice;
    public UILabel lblCount;

    private GameObject handleObj;
    private string handleFun;

    protected override void _OnOpen(params object[] obj)
    {
        lblPrice.text = obj[0].ToString();
        handleObj = (GameObject)obj[1];
        handleFun = (string)obj[2];
        lblCount.text = obj[3].ToString();
    }

    public void OnOkBtnClicked()
    {
        handleObj.SendMessage(handleFun);
        CloseClick();
    }

    public void OnCancelBtnClicked()
    {
        CloseClick();
    }
}
