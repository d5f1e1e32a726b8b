/*
 * Login sub-panel. On open it collapses the account drop-down, prefills the account and password
 * from LoginManager and clears the error label. OnLoginClicked checks the inputs in a fixed order
 * and, when all pass, asks LoginManager to log in with them. The register and forget-password
 * buttons switch the tab or the login state.
 */
using UnityEngine;

public class UINormalLoginpanel : MonoBehaviour
{
    public UIDropDownChooseList popupListAccount;
    public UIInput inputPassword;
    public UILabel lblErrorNotice;

    public UILoginAndRegistpanel parentPanel;

    public static UINormalLoginpanel UiPhone;

    void Awake()
    {
        UiPhone = this;
    }

    public void OnOpenPanel(UILoginAndRegistpanel LRPanel)
    {
        parentPanel = LRPanel;

        // With the arrow Down, OnArrowUpClicked plays the tween in reverse and keeps Down, so the
        // list starts collapsed.
        if (popupListAccount.ArrowDirectionStatus == EmArrowStatus.Down)
        {
            popupListAccount.OnArrowUpClicked();
        }

        //账号
        if (!string.IsNullOrEmpty(LoginManager.loginAccount) && MUtils.GetCharactorCount(LoginManager.loginAccount) <= 14)
        {
            // The saved account is used only if it is non-empty and at most 14 characters;
            // otherwise the first remembered account is used, or empty.
            popupListAccount.inputAccount.value = LoginManager.loginAccount;
        }
        else if (LoginManager.everLoginAccountLst.Count != 0)
        {
            popupListAccount.inputAccount.value = LoginManager.everLoginAccountLst[0];
        }
        else
        {
            popupListAccount.inputAccount.value = string.Empty;
        }

        //密码
        if (!string.IsNullOrEmpty(LoginManager.loginPassword) && popupListAccount.inputAccount.value == LoginManager.loginAccount)
        {
            // The saved password is filled only when the account shown is the saved account, so a
            // fallback account never gets another account's password.
            inputPassword.value = LoginManager.loginPassword;
        }
        else
        {
            inputPassword.value = string.Empty;
        }

        lblErrorNotice.text = string.Empty;

        gameObject.SetActive(true);
    }

    public void OnClosePanel()
    {
        gameObject.SetActive(false);
    }

    public void OnClearAccountClicked()
    {
        popupListAccount.inputAccount.value = string.Empty;
    }

    public void OnClearPasswordClicked()
    {
        inputPassword.value = string.Empty;
    }

    public void OnLoginClicked()
    {
        // The click point is sent before the checks, so failed attempts are counted too.
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_Login);

        string account = popupListAccount.inputAccount.value;
        string password = inputPassword.value;
        // The first failure returns, in this order: empty account, empty password, account length
        // 6 to 12, password length 6 to 12, Chinese in the account, then Chinese in the password.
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
        LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST, LoginCenterOpType.LOGIN_OP_NORMALOGIN, account, password);
        // The success point is sent right after the login request is issued, not after any server
        // reply.
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_Login_successSend);
    }

    public void OnRegistClicked()
    {
        // Without a container from OnOpenPanel the register button does nothing.
        if (parentPanel != null)
        {
            parentPanel.uiTab.SelectTab(1);
        }
    }

    public void OnForgetPasswordClicked()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_FIND_PASSWORD);
    }
}
