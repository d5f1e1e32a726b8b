/*
 * Adapts BasePlatform to the Juhe SDK. Only init, login and payment do anything, and only when
 * running on Android. Their results arrive later through JuheCallbackMessage, which sets isInit
 * and starts the server login.
 */
using UnityEngine;

public class JuheAndroidSDK : BasePlatform
{
    public override void pxPlatformInit()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Passes the JuheConfig credentials, apptype 0 and an empty user-info URL.
            JuheGameSdk.initSDK(JuheConfig.appid, JuheConfig.appKey, 0, string.Empty);
        }
    }

    public override void pxPlatformLogin()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            JuheGameSdk.login();
        }
    }

    public override void pxPlatformCenter()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
        }
    }

    public override void pxPlatformLogout()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
        }
    }
    public override void pxPlatformUserID()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
        }
    }

    public override void pxPlatformUserName()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
        }
    }
    
    public override void pxPlatformIsLog()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
        }
    }

    public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("Juhe pxPlatformPayRMB " + amount + " " + paramBillNo);
            // The role id and name come from RoleDataCenter, not from paramRoleId.
            var strRoleId = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
            var strRoleName = RoleDataCenter.roleInfoData.roleInfoBean.name;
            // The notify URL is the login server address followed by JuheConfig.notifyUrl.
            JuheGameSdk.pay("1222", amount.ToString(),1000, paramBillNo, paramBillTitle,productID,strRoleId,strRoleName, "appName", DownloadManager.loginServerInfo + JuheConfig.notifyUrl);
        }
    }
}
