/*
 * Account registration sub-panel. OnRegistClicked checks the account, password and phone in a
 * fixed order, then the agreement toggle, and shows the first failing rule's message. Otherwise it
 * sends LoginManager a register request with all three values. Opening and closing only toggle the
 * object, and opening clears the error label.
 */
using UnityEngine;

public class UINormalRegistpanel : MonoBehaviour
{
    public UIInput inputAccount;
    public UIInput inputPassword;
    public UIInput inputPhoneNumber;
    public UIToggle toggleAgreenment;
    public UILabel lblErrorNotice;

    public static UINormalRegistpanel UiPhone;

    void Awake()
    {
        UiPhone = this;
    }



    public void OnOpenPanel()
    {
        gameObject.SetActive(true);
        lblErrorNotice.text = string.Empty;
    }

    public void OnClosePanel()
    {
        gameObject.SetActive(false);
    }

    public void OnOpenAgreenmentClicked()
    {
        // Leaving for the agreement screen changes the login state rather than opening a panel
        // here.
        LoginManager.GetInstance().SetLoginState(LoginState.LS_USER_AGREENMENT);
    }

    public void OnClearAccountClicked()
    {
        inputAccount.value = string.Empty;
    }

    public void OnClearPasswordClicked()
    {
        inputPassword.value = string.Empty;
    }

    public void OnClearPhoneNumberClicked()
    {
        inputPhoneNumber.value = string.Empty;
    }

    public void OnRegistClicked()
    {
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_AccountRegist);

        string account = inputAccount.value;
        string password = inputPassword.value;
        string telePhone = inputPhoneNumber.value;
        // The first failure returns, in this order: the three empty checks, account length 6 to
        // 12, password length 6 to 12, Chinese in either field, phone format, then the agreement.
        // For example, a valid form with the toggle off shows Read_Agreenmnet_First.
        if (string.IsNullOrEmpty(account))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Account");
            return;
        }
        if (string.IsNullOrEmpty(password))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Password");
            return;
        }
        if (string.IsNullOrEmpty(telePhone))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Telephone");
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
        if (MUtils.GetCharactorCount(password) < 6)
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Length_Short");
            return;
        }
        if (MUtils.GetCharactorCount(password) > 12)
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Length_Long");
            return;
        }
        if (MUtils.IsChinese(account))
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Cannot_Chinese");
            return;
        }
        if (MUtils.IsChinese(password))
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Cannot_Chinese");
            return;
        }
        if (!MUtils.IsTelePhone(telePhone))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Telephone");
            return;
        }
        if (!toggleAgreenment.value)
        {
            lblErrorNotice.text = StormLocalization.Get("Read_Agreenmnet_First");
            return;
        }
        LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST, LoginCenterOpType.LOGIN_OP_USERREGISTER, account, password, telePhone);
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_AccountRegist_successSend);
    }
}
