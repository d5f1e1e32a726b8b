/*
 * Runs the login screen shown before entering a game server: it fills the account label, chosen
 * server name and status, and offers switch account, choose server and enter game actions. Labels
 * refresh on resume, not on open. Entering the game first downloads the server address data. The
 * reply's fields can set the resource branch and hand off to an app update. Otherwise the local
 * resource version check decides between re-downloading resources and logging in to the game
 * server.
 */
using System;
using UnityEngine;

//进入游戏服务器列表界面
public class UILoginServerPanel : UIPanelCtrlBase
{
    public GameObject switchAcountLabel;
    public UILabel lblUserID;
    public UILabel lblServerName;
    public UISprite serverStatus;
    public UITexture textureLogo;

    public void ShowAnimAppear()
    {
    }

    protected override void _OnOpen(params object[] obj)
    {
    }

    protected override void _OnClose()
    {
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }

    protected override void _OnResume()
    {
        base._OnResume();
        // Labels are refreshed each time the panel resumes, so returning from server selection
        // shows the newly chosen server.
        SetUIInfo();
    }

    public void SetUIInfo()
    {
        BasePlatform basePlatform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (basePlatform != null)
        {
            if (Main.platformType == IDIPConfig.Channel.ZQGAME || Main.platformType == IDIPConfig.Channel.QUICK_SDK_GAME)
            {
                // For these two channels, the switch account label is hidden unless the channel
                // SDK reports "1" for switch account support.
                if (!(Main.platformType == IDIPConfig.Channel.ZQGAME && ZhangQuGameSdk.isopenSwitchAccountSupport() == "1")
                    && !(Main.platformType == IDIPConfig.Channel.QUICK_SDK_GAME && QuickSDKGameSdk.isopenSwitchAccountSupport() == "1"))
                {
                    switchAcountLabel.SetActive(false);
                }
            }
        }
        GameServerVO effectGameServer = LoginManager.GetEffectServerInfo();
        if (effectGameServer != null)
        {
            lblServerName.text = effectGameServer.serverName;
            SetGameServerStatus(effectGameServer.serverWorking);
        }
        if (LoginManager.isYKLogin)
        {
            // Example: a guest user ID of "abcdefg" is shown as the guest prefix plus "abcd..",
            // while an ID of four characters or fewer is shown whole.
            if (LoginManager.GetInstance().userID.Length > 4)
            {
                lblUserID.text = (StormLocalization.GetGULK("Login_YouKe") + LoginManager.GetInstance().userID.Substring(0, 4)) + "..";
            }
            else
            {
                lblUserID.text = StormLocalization.GetGULK("Login_YouKe") + LoginManager.GetInstance().userID;

            }
        }
        else if (Main.platformType != IDIPConfig.Channel.WEIXIN
            && Main.platformType != IDIPConfig.Channel.OFFICIAL_FULL)
        {
            lblUserID.text = StormLocalization.GetGULK("Login_Default_Account");
        }
        else
        {
            lblUserID.text = LoginManager.loginAccount;
        }
    }


    public void SetGameServerStatus(int status)
    {
        if (serverStatus != null)
        {
            serverStatus.spriteName = LoginManager.imageStatus[status];
        }
    }

    public void ChooseServer()
    {
        // The login state is set to server selection before the server list download starts, and
        // the download callback is DownloadManager's SetGameServerInfo.
        LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_SERVER);
        DownloadManager.GetIntance().DownloadGameServerAdress(new RequestServerCallBack(DownloadManager.GetIntance().SetGameServerInfo));
    }

    public void ChangeAccount()
    {
        BasePlatform basePlatform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (basePlatform != null)
        {
            // With a platform controller and one of these two channels, the method always returns
            // here, and it resets login only when that channel's SDK supports switching.
            if (Main.platformType == IDIPConfig.Channel.ZQGAME || Main.platformType == IDIPConfig.Channel.QUICK_SDK_GAME)
            {
                if (Main.platformType == IDIPConfig.Channel.ZQGAME && ZhangQuGameSdk.isopenSwitchAccountSupport() == "1")
                {
                    LoginManager.SetLoginInfo(true, string.Empty, string.Empty);
                    LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
                    ZhangQuGameSdk.openSwitchAccount();
                }
                else if (Main.platformType == IDIPConfig.Channel.QUICK_SDK_GAME && QuickSDKGameSdk.isopenSwitchAccountSupport() == "1")
                {
                    LoginManager.SetLoginInfo(true, string.Empty, string.Empty);
                    LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
                    QuickSDKGameSdk.openSwitchAccount();
                }
                return;
            }
        }
        // All other cases clear the login info and go back to choosing a login type.
        LoginManager.SetLoginInfo(true, string.Empty, string.Empty);
        LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
    }

    public void EnterGame()
    {
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickEnterGame);
        // GetResourchBanchVersion receives the downloaded response as its callback.
        DownloadManager.instance.DownloadServersAdress(GetResourchBanchVersion);
    }

    /// <summary>
    /// The response is a ';'-separated list. Field 0 must parse to 100 for the rest to be used,
    /// field 4 is the resource branch, and fields 5, 7, 8 and optionally 9 feed the update check.
    /// Any empty or failed reply goes straight to the version compare at the end.
    /// </summary>
    private void GetResourchBanchVersion(string strResponse)
    {
        if (!string.IsNullOrEmpty(strResponse))
        {
            string[] serverInfo = strResponse.Split(';');
            if (serverInfo.Length > 0)
            {
                string state = serverInfo[0];
                int iState = 0;
                bool ret = int.TryParse(state, out iState);
                if (ret && iState == 100)//获取服务器配置成功
                {
                    if (serverInfo.Length > 4)//获取配置成功且有banch
                    {
                        DownloadManager.resoruceBanch = serverInfo[4];
                        TDDebug.LogLoad("resoruceBanch:" + DownloadManager.resoruceBanch);
                    }
                    //是否有app更新 不需要资源更新的时候就走正常流程
                    if (serverInfo.Length > 8)
                    {
                        // The update manager is added to this object on demand before its instance
                        // is used.
                        if (this.gameObject.GetComponent<UpdateVersionManager>() == null)
                        {
                            this.gameObject.AddComponent<UpdateVersionManager>();
                        }

                        if (serverInfo.Length > 9)//有服务器id
                        {
                            // A true result means an update flow took over, so the normal login
                            // path is skipped.
                            if (UpdateVersionManager.GetInstance().SetUpdateInfo(serverInfo[5], serverInfo[8], serverInfo[7], serverInfo[9]))
                            {
                                return;
                            }
                        }

                        else if (UpdateVersionManager.GetInstance().SetUpdateInfo(serverInfo[5], serverInfo[8], serverInfo[7]))
                        {
                            return;
                        }
                    }

                }
            }
        }

        // A true result from the fast version compare sends the game back through the resource
        // download states instead of logging in.
        if (ResourceManager.GetInstance().CompareVersionFast(false))
        {
            Main.EnterReCheckDownLoadState();
            DownloadManager.GetIntance().SetState(State.ST_RES_DOWNLOAD_VERSION);//re-down resource file  index again
        }
        else
            LoginManager.GetInstance().SetLoginState(LoginState.LS_LOGIN_GAMESERVER);
    }


}
