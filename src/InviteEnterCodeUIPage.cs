/*
 * Runs the enter-invite-code tab: it shows the invite gift icon, clears the input, and hides the
 * input and OK button once invitation data shows a code is already bound. Submitting sends a
 * non-empty code to the server.
 */
using UnityEngine;

public class InviteEnterCodeUIPage : MonoBehaviour
{
    public UIIconCtrl iconReward;
    public UIInput inputInviteCode;
    public UIButton3 btnOk;

    public void OpenThisPanel()
    {
        this.gameObject.SetActive(true);

        this.iconReward.SetInfo(StaticDataCenter.GetConstVO().invitegift, 12, 1);
        inputInviteCode.label.text = string.Empty;

        DynamicDataCenter.RequestData(EmDataType.InviteActiveMainInfo, SetInviteCodeInfo, true);
    }

    public void CloseThisPanel()
    {
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveMainInfo, SetInviteCodeInfo);
    }


    void SetInviteCodeInfo(params object[] obj)
    {
        // Input and button are shown only while invitationstatus is 0.
        this.inputInviteCode.gameObject.SetActive(InviteDataCenter.inviteActiveData.invitationstatus == 0);
        this.btnOk.gameObject.SetActive(InviteDataCenter.inviteActiveData.invitationstatus == 0);
    }

    public void OnSubmitCodeBtnClicked()
    {
        // Empty text stops at a localized tip and sends nothing.
        if (string.IsNullOrEmpty(inputInviteCode.label.text))
            UIPopTipsManager.PopText(StormLocalization.Get("InviteCode_Cannot_NULL"), true, "ffffff");
        else
        {
            ShareCGMessage.CG_Invitation(inputInviteCode.label.text, (true));
        }
    }
}
