/*
 * Phone registration sub-panel with a resend cooldown for the verification code. PhonAuthen_Succ
 * starts a 60 second countdown and disables the send button. Update counts it down while the panel
 * is active and keeps the label current. Reopening the panel subtracts the real time spent closed.
 * OnSendVarifyCodeClicked requests a code for a valid phone, and OnRegistClicked checks the inputs
 * and sends the register request.
 */
using UnityEngine;

public class UIPhoneRegistpanel : MonoBehaviour
{
    public UIInput inputPhoneNumber;
    public UIInput inputPassword;
    public UIInput inputVarifyCode;
    public UIToggle toggleAgreenment;
    public UIButton btnSendMsg;
    public UILabel lblSendMsg;
    public UILabel lblErrorNotice;

    /// <summary>
    /// Real time of the last open or close; OnOpenPanel uses the gap since then to shorten the
    /// cooldown.
    /// </summary>
    private float lastOpenTime; 
    /// <summary>
    /// Remaining cooldown in seconds; 0 or below means no countdown is running.
    /// </summary>
    private float showTime;


    public static UIPhoneRegistpanel UiPhone;


    void Awake()
    {
        UiPhone = this;
    }

    void Update()
    {
        if (gameObject.activeInHierarchy && showTime > 0)
        {
            // Time.deltaTime follows the game time scale, while the time spent closed is measured
            // in real time.
            showTime -= Time.deltaTime;

            if (showTime <= 0)
            {
                ResetSendVarifyCodeButton();
            }
            else
            {
                // Shown seconds are truncated; for example, 12.7 s left shows 12s.
                lblSendMsg.text = StormLocalization.Get("Login_Regist_SendMsgAgain") + "\n(" + ((int)showTime).ToString() + "s)";
            }
        }
    }

    public void OnOpenAgreenmentClicked()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_USER_AGREENMENT);
    }

    public void OnClearPhoneNumberClicked()
    {
        inputPhoneNumber.value = string.Empty;
    }

    public void OnClearPasswordClicked()
    {
        inputPassword.value = string.Empty;
    }

    public void OnClearVarifyCodeClicked()
    {
        inputVarifyCode.value = string.Empty;
    }

    public void OnOpenPanel()
    {
        // For example, 40 s left and a reopen 25 s after closing leaves 15 s, while a reopen after
        // 50 s drops to 0 and resets the button. On the first open both fields are 0, so the
        // result is negative and the button is reset.
        showTime -= (Time.realtimeSinceStartup - lastOpenTime);
        if (showTime <= 0)
        {
            showTime = 0;
            btnSendMsg.isEnabled = true;
            lblSendMsg.text = StormLocalization.Get("Login_Regist_SendMsg");
        }

        // Also recorded on open, so an open without a close between measures from this open.
        lastOpenTime = Time.realtimeSinceStartup;
        lblErrorNotice.text = string.Empty;
        gameObject.SetActive(true);
    }

    public void OnClosePanel()
    {
        lastOpenTime = Time.realtimeSinceStartup;
        gameObject.SetActive(false);
    }

    public void OnRegistClicked()
    {
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_PhoneRegist);

        string telephone = inputPhoneNumber.value;
        string varifyCode = inputVarifyCode.value;
        string password = inputPassword.value;
        // The first failure returns, in this order: empty phone, empty code, empty password, phone
        // format, password length 6 to 12, Chinese in the password, the agreement, then a code
        // that is not numeric.
        if (string.IsNullOrEmpty(telephone))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Telephone");
            return;
        }
        if (string.IsNullOrEmpty(varifyCode))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_VarifyCode");
            return;
        }
        if (string.IsNullOrEmpty(password))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Password");
            return;
        }
        if (!MUtils.IsTelePhone(telephone))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Telephone");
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
        if (MUtils.IsChinese(password))
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Cannot_Chinese");
            return;
        }
        // The agreement check is skipped when no toggle is assigned.
        if (toggleAgreenment != null && !toggleAgreenment.value)
        {
            lblErrorNotice.text = StormLocalization.Get("Read_Agreenmnet_First");
            return;
        }
        if (!MUtils.IsNumber(varifyCode))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_VarifyCode");
            return;
        }
        LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST, LoginCenterOpType.LOGIN_OP_PHONEREGISTER, telephone, password, varifyCode);
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_PhoneRegist_successSend);
    }

    public void OnSendVarifyCodeClicked()
    {
        string telephone = inputPhoneNumber.value;
        if (string.IsNullOrEmpty(telephone))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Telephone");
            return;
        }
        if (!MUtils.IsTelePhone(telephone))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Telephone");
            return;
        }
        // The cooldown does not start here; it starts only when PhonAuthen_Succ is called.
        LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_REGIST, LoginCenterOpType.LOING_OP_GETPHONECODE, telephone);
    }

    public void PhonAuthen_Succ()
    {
        // The label is rewritten from the next Update while the panel is active.
        showTime = 60;
        btnSendMsg.isEnabled = false;
    }

    public void ResetSendVarifyCodeButton()
    {
        showTime = 0;  //必须在前面，以清除计时
        btnSendMsg.isEnabled = true;
        lblSendMsg.text = StormLocalization.Get("Login_Regist_SendMsg");
    }
}
