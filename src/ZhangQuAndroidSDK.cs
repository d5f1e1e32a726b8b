/*
 * BasePlatform implementation that forwards init, login, logout and payment to ZhangQuGameSdk,
 * each only when running on Android, so these calls do nothing in the editor. After the SDK
 * reports a login, pxUserLoginCenterServer reads the uid and token from the SDK and passes them to
 * ZhangQuCallbackMessage, which sends them to the game's login server. The center, user id, user
 * name and login-state hooks are empty.
 */
using UnityEngine;

public class ZhangQuAndroidSDK : BasePlatform
{
	public override void pxPlatformInit()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// Passes 0 for apptype and an empty user-info URL.
			ZhangQuGameSdk.initSDK(ZhangQuConfig.appid, ZhangQuConfig.appKey, 0, string.Empty);
		}
	}

	public override void pxPlatformLogin()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			ZhangQuGameSdk.login();
		}
	}

	public override void pxPlatformCenter()
	{
	}

	public override void pxPlatformLogout()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			ZhangQuGameSdk.logout();
		}
	}

	public override void pxPlatformUserID()
	{
	}

	public override void pxPlatformUserName()
	{
	}

	public override void pxPlatformIsLog()
	{
	}

	public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			Debug.Log("ZhangQu pxPlatformPayRMB " + amount + " " + paramBillNo);
			string text = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
			string name = RoleDataCenter.roleInfoData.roleInfoBean.name;
			string text2 = "1222";
			int exchangeRate = 1000;
			string text3 = "appName";
			// The notify URL is the login server base followed by ZhangQuConfig.chargeMethod;
			// amount is sent as its decimal string.
			string notifyUrl = DownloadManager.loginServerInfo + ZhangQuConfig.chargeMethod;
			ZhangQuGameSdk.pay(text2, amount.ToString(), exchangeRate, paramBillNo, paramBillTitle, productID, text, name, text3, notifyUrl, awardYuanBao, monthCard);
		}
	}

	public override void pxUserLoginCenterServer()
	{
		string sdkUin = ZhangQuGameSdk.getUID();
		string sdkToken = ZhangQuGameSdk.getToken();
		ZhangQuCallbackMessage.SendZhangQuLoginResultToServer(sdkUin, sdkToken);
	}
}
