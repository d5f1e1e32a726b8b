/*
 * Base class for platform SDK adapters. Every hook is virtual and does nothing here, so a subclass
 * overrides only what its SDK supports. The state flags are public so that SDK callbacks can set
 * them, and the getters report them back.
 */
using UnityEngine;

public class BasePlatform
{
    public string sdkVersion = "0";

    public string loginMethod;
    public string payMethod;
    public string userName = string.Empty;
    public string sessionStr = string.Empty;
    public string UIN  = string.Empty;
    public string Externs = string.Empty;
    /// <summary>
    /// Set by SDK callbacks; JuheCallbackMessage sets isInit once init succeeds.
    /// </summary>
    public bool isLogin;
    public bool isInit;
    public bool isExit;
    public bool IsSwitchAcount = false;

    public virtual void pxPlatformInit()
    {
    }

    public virtual void pxPlatformLogin()
    {
    }

    public virtual void pxPlatformCenter()
    {
    }

    public virtual void pxPlatformLogout()
    {
    }
    public virtual void pxPlatformExit()
    {
    }

    public virtual void pxPlatformUserID()
    {
    }

    public virtual void pxPlatformUserName()
    {
    }

    public virtual void pxPlatformIsLog()
    {
    }

    public virtual void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
    {
    }

    public virtual bool GetInitState()
    {
        return this.isInit;
    }

    public virtual bool GetLoginState()
    {
        return this.isLogin;
    }

    /// <summary>
    /// Returns false in the base class whatever the flags hold; only an override can report true.
    /// </summary>
    public virtual bool GetCheckLogin()
    {
        return false;
    }

    public virtual bool GetExitState()
    {
        return this.isExit;
    }


    public virtual void pxSaveRoleInfo()
    {
    }

    public virtual void pxPlatformLogoff()
    {
    }

    public virtual void pxUserLoginCenterServer()
    {
    }
}
