/*
 * Settings panel controller. On open it shows the music, sound and graphics toggles without
 * animation and fills the push toggle, account buttons, QQ label and version label. It then lays
 * out the function buttons. On ZhangQu and QuickSDK platforms with a controller, buttons fill a
 * 3x2 grid in order and skip any feature the SDK reports as unsupported; elsewhere only button
 * texts change. Click handlers use that platform's SDK on those two platforms and open URLs or the
 * in-game login flow otherwise. Setting changes go through AudioMgr and GameSettingData.instance.
 */
using UnityEngine;

public class UISetting : UIPanelCtrlBase {
    public UIButtonOnOff buttonMusic;           // 音乐开关
    public UIButtonOnOff buttonSound;            // 音效开关
    public UIButtonOnOff buttonGraphics;          // 画质开关

    public GameObject AnnoumentButton; //公告
    public GameObject TeamButton; //工会
    public GameObject BbsButton; //论坛
    public GameObject SwitchUserButton;          // 切换账号开关
    public GameObject BugButton; //bug
    public GameObject AccountBindButton; //账号绑定
    public GameObject LogoutButton; //注销账号
    public UIToggle gameObjectTogglePushMessage; //是否为推送消息

    public UILabel qqAdress; //qq群等信息
    public UILabel qqAd; //qq群号
    public UILabel gameVersion; //游戏版本等信息
    public UILabel gameVer; //游戏版号

    protected override void _OnOpen(params object[] obj) {
        // Requested before the labels below are filled, which read whatever values
        // SetUpInfoManager holds at that moment.
        SetUpInfoManager.GetInstance().RequestSetupInfo();

        // Passing true snaps the toggles to their state without animation when the panel opens.
        buttonMusic.Switch(AudioMgr.GetMusicOnOff, true);
        buttonSound.Switch(AudioMgr.GetVoiceOnOff, true);
        // The graphics toggle shows on only for HIGH; any other value shows off.
        buttonGraphics.Switch(GameSettingData.instance.GetGameGraphicsType == GameGraphicsType.HIGH, true);
        gameObjectTogglePushMessage.value = NotificationManager.GetInstance().EableNotification;
        // Guest (YK) login shows the bind button; other logins show the logout button instead.
        AccountBindButton.SetActive(LoginManager.isYKLogin);
        LogoutButton.SetActive(!LoginManager.isYKLogin);
        // string.Format fills the localized text's first placeholder with an empty string.
        qqAdress.text = string.Format(StormLocalization.Get("GAME_QQ"), string.Empty);
        qqAd.text = SetUpInfoManager.GetInstance().GetQQAddress();
        gameVersion.text = string.Format(StormLocalization.Get("GAME_VERSION"), string.Empty);
        gameVer.text = Main.GetInstance().BundleVersion;

        refreshButtonPosition();
    }

    void refreshButtonPosition() {
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        // The grid layout applies only here; on every other platform the buttons keep their prefab
        // positions.
        if (platform != null && (Main.platformType == PlatformType.ZhangQu || Main.platformType == PlatformType.QuickSDK)) {
            qqAdress.gameObject.SetActive(false);
            //六种显示方式
            Vector3[] Loaction = new Vector3[] {
                new Vector3(-180, 121, 0),
                new Vector3(0, 121, 0),
        		new Vector3(180, 121, 0),
                new Vector3(-180, 55, 0),
                new Vector3(0, 55, 0),
                new Vector3(180, 55, 0),
        	};
            UILabel tempLabel = null;
            print("refreshButtonPosition");
            // i is the next free slot, and Announcement and Team always take slots 0 and 1. If
            // switch-account is unsupported but user centre is supported, Bbs takes 2, Bug 3 and
            // Logout 4. With every option supported, all six slots are used.
            var i = 0;
            AnnoumentButton.transform.localPosition = Loaction[i++];
            TeamButton.transform.localPosition = Loaction[i++];

            // Each SDK support flag counts only when it equals the string "1"; any other value
            // hides the button.
            if ((Main.platformType == PlatformType.ZhangQu && ZhangQuGameSdk.isopenSwitchAccountSupport() == "1")
                        || (Main.platformType == PlatformType.QuickSDK && QuickSDKGameSdk.isopenSwitchAccountSupport() == "1")) {
                SwitchUserButton.transform.localPosition = Loaction[i++];
            } else {
                SwitchUserButton.SetActive(false);
            }

            if ((Main.platformType == PlatformType.ZhangQu && ZhangQuGameSdk.isOpenUserCenterSupport() == "1")
                 || (Main.platformType == PlatformType.QuickSDK && QuickSDKGameSdk.isOpenUserCenterSupport() == "1")) {
                print(("ZhangQuGameSdk.isOpenUserCenterSupport()||QuickSDKGameSdk.isOpenUserCenterSupport()"));
                // On these platforms the Bbs button opens the user centre, so its first child's
                // label is renamed to match.
                tempLabel = BbsButton.transform.GetChild(0).GetComponent<UILabel>();
                tempLabel.text = StormLocalization.Get("GAME_usercenter");
                BbsButton.transform.localPosition = Loaction[i++];
            } else {
                BbsButton.SetActive(false);
            }
            BugButton.transform.localPosition = Loaction[i++];
            tempLabel = BugButton.transform.GetChild(0).GetComponent<UILabel>();
            tempLabel.text = StormLocalization.Get("GAME_service");


            // Placing the logout button here does not activate it; if it was hidden at open for a
            // guest login, it stays hidden.
            if ((Main.platformType == PlatformType.ZhangQu && ZhangQuGameSdk.isopenUserLogoutSupport() == "1")
                 || (Main.platformType == PlatformType.QuickSDK && QuickSDKGameSdk.isopenUserLogoutSupport() == "1")) {
                tempLabel = LogoutButton.transform.GetChild(0).GetComponent<UILabel>();
                tempLabel.text = StormLocalization.Get("GAME_cancellation");
                LogoutButton.transform.localPosition = Loaction[i++];
            } else {
                LogoutButton.SetActive(false);
            }
        } else {
            // On other platforms only the label texts change.
            UILabel tempLabel = null;
            tempLabel = BbsButton.transform.GetChild(0).GetComponent<UILabel>();
            tempLabel.text = StormLocalization.Get("OPEN_BBS");
            tempLabel = BugButton.transform.GetChild(0).GetComponent<UILabel>();
            tempLabel.text = StormLocalization.Get("GAME_FEEDBACK");
            tempLabel = LogoutButton.transform.GetChild(0).GetComponent<UILabel>();
            tempLabel.text = StormLocalization.Get("OUT_ACCOUNT");
        }
    }

    protected override void _OnClose() {
    }

    public void SetMusic() {
        // Flips the stored state, then redraws the toggle from the value AudioMgr reports, with
        // animation.
        AudioMgr.SetMusicOnOff(!AudioMgr.GetMusicOnOff);
        buttonMusic.Switch(AudioMgr.GetMusicOnOff, false);
    }

    public void SetSound() {
        AudioMgr.SetVoiceOnOff(!AudioMgr.GetVoiceOnOff);
        buttonSound.Switch(AudioMgr.GetVoiceOnOff, false);
    }

    public void SetGameGraphics() {
        // LOW switches to HIGH; any other value counts as high and switches to LOW.
        if (GameSettingData.instance.GetGameGraphicsType == GameGraphicsType.LOW) {
            GameSettingData.instance.SetGraphicsType(GameGraphicsType.HIGH);
            buttonGraphics.Switch(true);
        } else {
            GameSettingData.instance.SetGraphicsType(GameGraphicsType.LOW);
            buttonGraphics.Switch(false);
        }
    }

    public void OnPushMessageValueChange() {
        if (gameObjectTogglePushMessage.value) {
            SetPushMessage();
        } else {
            SetNoPushMessage();
        }
    }

    public void SetPushMessage() {
        this.SetPushMessageType(PushMessageStatus.ENABLE);
    }

    public void SetNoPushMessage() {
        this.SetPushMessageType(PushMessageStatus.DISABLE);
    }

    private void SetPushMessageType(PushMessageStatus type) {
        GameSettingData.instance.SetPushMesageType(type);
    }

    public void LogoutAccount() {
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        // On the two SDK platforms logout goes through the SDK; everywhere else the game returns
        // to its own login screen.
        if (platform != null && (Main.platformType == PlatformType.ZhangQu || Main.platformType == PlatformType.QuickSDK)) {
            if (Main.platformType == PlatformType.ZhangQu) {
                ZhangQuGameSdk.openUserLogout();
            } else if (Main.platformType == PlatformType.QuickSDK) {
                QuickSDKGameSdk.logout();
            }
        } else {
            Main.ReturnTOLogin(true);
        }
    }

    public void OpenBBS() {
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (platform != null && (Main.platformType == PlatformType.ZhangQu || Main.platformType == PlatformType.QuickSDK)) {
            if (Main.platformType == PlatformType.ZhangQu) {
                ZhangQuGameSdk.openUserCenter();
            } else if (Main.platformType == PlatformType.QuickSDK) {
                QuickSDKGameSdk.openUserCenter();
            }
        } else {
            Application.OpenURL(SetUpInfoManager.GetInstance().GetBBSAddress());
        }
    }

    //找到主界面公告
    public void OpenAnnouncement() {
        Main.GetInstance().OpenGameNotice(false);
    }

    //账号绑定
    public void AccountBind() {
        // isBindAccountIng is set before the bind panel opens; non-guest logins do nothing here.
        if (LoginManager.isYKLogin) {  //账户绑定
            LoginManager.isBindAccountIng = true;
            UIPanelManagerLocal.instance.OpenPanel("Login/BindAccountRegistpanel");
        }

    }

    void Update() {
        // Polled every frame so the bind button follows LoginManager.isYKLogin changing while the
        // panel is open; the logout button is not updated.
        if (LoginManager.isYKLogin != this.AccountBindButton.activeSelf) {
            this.AccountBindButton.SetActive(LoginManager.isYKLogin);
        }
    }

    public void FeedBackBug() {
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (platform != null && (Main.platformType == PlatformType.ZhangQu || Main.platformType == PlatformType.QuickSDK)) {
            if (Main.platformType == PlatformType.ZhangQu) {
                ZhangQuGameSdk.openCustomerFeedback();
            } else if (Main.platformType == PlatformType.QuickSDK) {
                QuickSDKGameSdk.openCustomerFeedback();
            }
        } else {
            Application.OpenURL(SetUpInfoManager.GetInstance().GetBugReportAddress());
        }
    }

    public void ShowTeam() {
        UIPanelManagerLocal.instance.OpenPanel("City/TeamPanel");
    }

    public void SwitchUser() {
        // The game returns to login on every platform before the SDK's switch-account screen
        // opens.
        Main.ReturnTOLogin(true, true);

        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (platform != null && (Main.platformType == PlatformType.ZhangQu || Main.platformType == PlatformType.QuickSDK)) {
            if (Main.platformType == PlatformType.ZhangQu) {
                ZhangQuGameSdk.openSwitchAccount();
            } else if (Main.platformType == PlatformType.QuickSDK) {
                QuickSDKGameSdk.openSwitchAccount();
            }
        }
    }
}
