/*
 * OnZhangQuGameSdkCallback parses a JSON object with callbackType, code and data fields and
 * dispatches it to one handler per type; unknown types are ignored. The handlers set the
 * platform's isInit flag, start the server login, return to the login screen, or report a
 * successful payment to RechargeManager. The static helpers build the signed login URL and start
 * the request through NetService, whose result goes to LoginManager.GetLoginResult.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class ZhangQuCallbackMessage : MonoBehaviour
{
	private static Dictionary<string, int> gj;

	public void OnZhangQuGameSdkCallback(string jsonstr)
	{
		log("ZhangQuCallbackMessage - OnZhangQuGameSdkCallback message: jsonstr=" + jsonstr);
		JsonData jsonData = JsonMapper.ToObject(jsonstr);
		// The explicit casts require callbackType to be a JSON string, code an int and data a
		// string; any other shape throws.
		string callbackType = (string)jsonData["callbackType"];
		int code = (int)jsonData["code"];
		JsonData jsonData2 = jsonData["data"];
		switch (callbackType)
		{
		case "InitSDK":
			OnInitResult(code, (string)jsonData2);
			break;
		case "Login":
			OnLoginResult(code, (string)jsonData2);
			break;
		case "Pay":
			OnPayResult(code, (string)jsonData2);
			break;
		case "ZhangquLogout":
			OnLogoutResult(code, (string)jsonData2);
			break;
		case "ZhangquSwitchUser":
			OnSwitchUserResult(code, (string)jsonData2);
			break;
		}
	}

	private void OnLogoutResult(int code, string msg)
	{
		log($"ZhangQuCallbackMessage - OnLogoutResult: code={code}, msg={msg}");
		Main.ReturnTOLogin();
	}

	private void OnSwitchUserResult(int code, string msg)
	{
		log($"ZhangQuCallbackMessage - OnSwitchUserResult: code={code}, msg={msg}");
		// While in game (state neither GS_LOGIN nor the default), it marks the state as a user
		// switch and returns to login. Otherwise it logs the new account straight into the server.
		if (Main.curState != GameState.GS_LOGIN && Main.curState != default(GameState))
		{
			LoginManager.GetInstance().SetLoginState(LoginState.LS_SWITCH_USER);
			Main.ReturnTOLogin();
			return;
		}
		BasePlatform currentPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
		if (currentPlatformController != null)
		{
			currentPlatformController.pxUserLoginCenterServer();
		}
	}

	private void OnInitResult(int code, string msg)
	{
		log($"ZhangQuCallbackMessage - OnInitResult: code={code}, msg={msg}");
		// 2 matches ZhangQuErrorCode.ZHANGQU_SDK_INIT_SUCCESS; on any other code isInit is left
		// unchanged.
		if (code == 2)
		{
			log("init succeeded");
			BasePlatform currentPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
			if (currentPlatformController != null)
			{
				currentPlatformController.isInit = true;
			}
		}
		else
		{
			log($"Failed initing ZhangQu game sdk, code={code}, msg={msg}");
		}
	}

	private void OnLoginResult(int code, string msg)
	{
		log($"ZhangQuCallbackMessage - OnLoginResult: code={code}, msg={msg}");
		// 1 matches ZhangQuErrorCode.ZHANGQU_SDK_LOGIN_SUCCESS.
		if (code == 1)
		{
			BasePlatform currentPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
			if (currentPlatformController != null)
			{
				currentPlatformController.pxUserLoginCenterServer();
			}
		}
		else
		{
			ForceInputCtrl.ShowForceInputPanel();
			log($"Failed login, code={code}, msg={msg}");
		}
		if (Main.curState != default(GameState) || Main.curState != GameState.GS_LOGIN)
		{
			RoleDataCenter.setGameInfo(2);
		}
	}

	private void OnPayResult(int code, JsonData jsonData)
	{
		// Runs for every code. Only 1 reports success to RechargeManager, 0 only logs, and any
		// other code does nothing further.
		ForceInputCtrl.ShowForceInputPanel();
		if (code == 1)
		{
			log($"ZhangQuCallbackMessage OnPayResult , code={code}, msg={jsonData}");
			RechargeManager.GetInstance().OnBuySuccess("success");
		}
		else if (code == 0)
		{
			log($"ZhangQuCallbackMessage OnPayResult  failed , code={code}, msg={jsonData}");
		}
	}

	private void log(string msg)
	{
		MonoBehaviour.print(msg);
	}

	public static string GetZhangQuLoginResultToServerUrl(string sdkUin, string sdkToken)
	{
		string result = null;
		string text = ZhangQuGameSdk.getServiceId();
		// The signature is computed over the raw token, while the URL carries the URL-encoded
		// token. The five values fill loginMethod's {0} to {4} in order: uin, encoded token,
		// service id, game code "3", signature.
		string md5Str = MUtils.Get16Md5Str(sdkUin + sdkToken + text + "YOUR_SIGN_KEY").ToUpper();
		string text2 = MUtils.UrlEncode(sdkToken);
		result = string.Format(DownloadManager.loginServerInfo + ZhangQuConfig.loginMethod, sdkUin, text2, text, "3", md5Str);
		return result;
	}

	public static void SendZhangQuLoginResultToServer(string sdkUin, string sdkToken)
	{
		string zhangQuLoginResultToServerUrl = GetZhangQuLoginResultToServerUrl(sdkUin, sdkToken);
		if (string.IsNullOrEmpty(zhangQuLoginResultToServerUrl))
		{
			Debug.LogError("SendZhangQuLoginResultToServer Url = null ");
			return;
		}
		// Login info is set before the request starts, so GetLoginResult sees it when the response
		// arrives.
		LoginManager.SetLoginInfo();
		MonoBehaviour.print("SendZhangQuLoginResultToServer sending login request");
		NetService.instance.StartNewCoroutine(zhangQuLoginResultToServerUrl, LoginManager.GetInstance().GetLoginResult);
	}
}
