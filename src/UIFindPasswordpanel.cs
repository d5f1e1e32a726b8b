/*
 * Password recovery form. It checks the account and phone inputs in a fixed order and shows the
 * localized message of the first rule that fails. Otherwise it moves LoginManager to the
 * find-password state with both values. Awake publishes the instance in the static UiPhone field.
 */
using UnityEngine;

public class UIFindPasswordpanel : UIPanelCtrlBase
{
    public UIInput inputAccount;
    public UIInput inputPhoneNumber;
    public UILabel lblErrorNotice;

    public static UIFindPasswordpanel UiPhone;

    void Awake()
    {
        UiPhone = this;
    }

    protected override void _OnOpen(params object[] obj)
    {
        lblErrorNotice.text = string.Empty;
    }

    public void OnClearPhoneNumberClicked()
    {
        inputPhoneNumber.value = string.Empty;
    }
    public void OnClearAccountClicked()
    {
        inputAccount.value = string.Empty;
    }
    public void OnReturnLoginRegistClicked()
    {
        // Both return buttons lead to the same login and register state.
        LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
    }

    public void OnGotoLoginPanelClicked()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
    }

    public void OnFindPasswordClicked()
    {
        string phoneNumber = inputPhoneNumber.value;
        string account = inputAccount.value;

        // The first failure returns, in this order: empty account, empty phone, Chinese in the
        // account, account length outside 6 to 12 as counted by MUtils, then phone format. For
        // example, a five-character account with a valid phone shows Account_Length_Short.
        if (string.IsNullOrEmpty(account))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Account");
            return;
        }
        if (string.IsNullOrEmpty(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Telephone");
            return;
        }
        if (MUtils.IsChinese(account))
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Cannot_Chinese");
            return;
        }
        if (MUtils.GetCharactorCount(account) < 6)
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Length_Short");
            return;
        }
        if (MUtils.GetCharactorCount(account) > 12)
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Length_Long");
            return;
        }
        if (!MUtils.IsTelePhone(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Telephone");
            return;
        }
        LoginManager.GetInstance().SetLoginState(LoginState.LS_FIND_PASSWORD, LoginCenterOpType.LOGIN_OP_FINDPWD, account, phoneNumber, string.Empty);
    }
}
