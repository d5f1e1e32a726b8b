/*
 * Shows sign-in progress on open: _OnOpen sets the static instance, tells SignInLogic the panel
 * opened, then redraws from SignInLogic.signInDataList. RefreshPanel and the click handler share
 * the GetSignableInfo rule. As a result, the button's enabled state and what a click does always
 * agree at refresh time. _OnClose nulls instance.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// Sign-in calendar: one line per sign-in type with the days signed so far, and a button that signs
/// in the first type that can be signed today.
/// </summary>
public class SignInPanel : UIPanelCtrlBase
{
    public static SignInPanel instance;

    public UILabel lblSignInInfo;
    public UIButton3 btnSignIn;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        SignInLogic.OnPanelOpened();
        RefreshPanel();
    }

    protected override void _OnClose()
    {
        instance = null;
    }

    public void RefreshPanel()
    {
        StringBuilder sb = new StringBuilder();
        foreach (SignInInfo info in SignInLogic.signInDataList)
        {
            int[] days = SignInLogic.PraseSignInfo(info);
            // Counts days equal to SignedIn. For example, three signed days out of seven gives a
            // line ending in 3/7.
            int signed = System.Array.FindAll(days, d => d == (int)EmSigInStatus.SignedIn).Length;
            sb.AppendLine(StormLocalization.Get("SignIn_Type_" + info.type) + " " + signed + "/" + days.Length);
        }
        // TrimEnd removes the newline AppendLine leaves after the last line.
        lblSignInInfo.text = sb.ToString().TrimEnd();
        btnSignIn.SetState(GetSignableInfo() != null);
    }

    SignInInfo GetSignableInfo()
    {
        // Returns the first entry in list order that is unsigned with positive progress, or null
        // when none is.
        return SignInLogic.signInDataList.Find(info => info.status == (int)EmSigInStatus.UnSignedIn && info.progress > 0);
    }

    public void OnSignInBtnClicked()
    {
        SignInInfo info = GetSignableInfo();
        // The click recomputes the target, so the list may have changed since the last refresh.
        if (info == null)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("SignIn_AlreadySigned"), true, "ffffff");
            return;
        }
        SignInLogic.SignedIn(info.type);
    }

    public void OnSignInSucceed(SignInInfo info)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("SignIn_Success"), true, "ffffff");
    }
}
