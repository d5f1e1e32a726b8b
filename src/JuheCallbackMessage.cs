using System;
using System.Security.Cryptography;
using Logger = System.Diagnostics.Debug;
using UnityEngine;

#if UNITY_EDITOR || !UNITY_IPHONE
using JsonMapper = LitJson.JsonMapper;
using JsonData = LitJson.JsonData;
#else
using JsonMapper = JsonFx.Json.JsonReader;
using JsonData = JsonFx.Json.JsonData;
#endif


/// <summary>
/// JUHE的SDK接口说明：
/// http://sdk.9158.com/dl/doc/sdk-interface/index_guide.html
/// </summary>
public class JuheCallbackMessage : MonoBehaviour
{
    public void OnJuheGameSdkCallback(string jsonstr)
    {
        log("OnJuheGameSdkCallback - OnJuheGameSdkCallback message: jsonstr=" + jsonstr);

        JsonData jsondata = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)jsondata["callbackType"];
        int code = (int)jsondata["code"];
        JsonData data = jsondata["data"];

        switch (callbackType)
        {
            case "InitSDK":
                OnInitResult(code, (string)data);
                break;
            case "Login":
                OnLoginResult(code, (string)data);
                break;
            case "Pay":
                OnPayResult(code, (string)data);
                break;
            default:
                break;
        }
    }

    private void OnInitResult(int code, string msg)
    {
        log(string.Format("OnJuheGameSdkCallback - OnInitResult: code={0}, msg={1}", code, msg));
        if (code == JuheErrorCode.JUHE_SDK_INIT_SUCCESS)
        {
            log("init succeeded");
            BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (platform != null)
            {
                platform.isInit = true;
            }
        }
        else
        {
            log(string.Format("Failed initing JUHE game sdk, code={0}, msg={1}",code, msg));
        }
    }

    private void OnLoginResult(int code, string msg)
    {
        log(string.Format("OnJuheGameSdkCallback - OnLoginResult: code={0}, msg={1}", code, msg));
        if (code == JuheErrorCode.JUHE_SDK_LOGIN_SUCCESS)
        {
            BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (platform != null)
            {
                string sdkUin = JuheGameSdk.getUID();
                string token = JuheGameSdk.getSessionID();

                SendJuheLoginResultToServer(sdkUin, token);
            }
        }
        else
        {
            ForceInputCtrl.ShowForceInputPanel(false);
            log(string.Format("Failed login, code={0}, msg={1}", code, msg));
        }
    }

    private void OnPayResult(int code, string signMsg)
    {
        if (code == 1)
        {
            log("payMsg"+signMsg);
            SendSignStringToServer(string.Empty);
        }
        else
        {
            if(signMsg.Equals("00"))
            {
                RechargeManager.GetInstance().OnBuySuccess("success");
                Debug.Log("聚合充值成功!!!");
            }
            ForceInputCtrl.ShowForceInputPanel(false);
            log(string.Format("OnJuheGameSdkCallback OnPayResult  failed , code={0}, msg={1}", code, signMsg));
        }
    }

    private void log(string msg)
    {
        print(msg);
    }

    /// <summary>
    /// 聚合登陆成功回调服务器
    /// </summary>
    public static string GetJuheLoginResultToServerUrl(string sdkUin, string sdkToken)
    {
        string url = null; 
        //token md5
        string plainText = MUtils.Get16Md5Str(sdkUin + sdkToken + "YOUR_GAME_SIGN_KEY").ToUpper();
        string encodeAccesstoken = MUtils.UrlEncode(sdkToken);

        Debug.Log("encodeAccesstoken " + encodeAccesstoken);
        url = string.Format(DownloadManager.loginServerInfo + JuheConfig.loginMethod, sdkUin, encodeAccesstoken, "3", plainText);

        return url;
    }

    public void SendJuheLoginResultToServer(string sdkUin, string sdkToken)
    {
        string url = GetJuheLoginResultToServerUrl(sdkUin, sdkToken);

        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("SendJUHELoginResultToServer Url = null ");
            return;
        }

        LoginManager.SetLoginInfo(false, string.Empty, string.Empty);
        log("SendJUHELoginResultToServer Url:" + url);
        NetService.instance.StartNewCoroutine(url, new RequestServerCallBack(LoginManager.GetInstance().GetLoginResult), false);
    }

    /// <summary>
    /// 聚合普通充值
    /// </summary>
    public static string GetJuheSignStringToServerUrl(string signString)
    {
        string serveraddress = DownloadManager.loginServerInfo;
        string url = null;
        string strAppId = DownloadManager.AppId;

        //token md5
        string plainText = MUtils.Get16Md5Str(strAppId + "YOUR_GAME_SIGN_KEY").ToUpper();

        url = string.Format(serveraddress + JuheConfig.signMethod, strAppId, "3", plainText);

        return url;
    }

    public void SendSignStringToServer(string signString)
    {
        string url = GetJuheSignStringToServerUrl(signString);

        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("SendSignStringToServer Url = null ");
            return;
        }

        log("SendSignStringToServer Url:" + url);
        NetService.instance.StartNewCoroutine(url, new RequestServerCallBack(GetSignResult), false);
    }

    public void GetSignResult(string str)
    {
        Debug.Log("GetSignResult resultStr = " + str);
        var strs = str.Split('&');

        switch ((EmErrorNotice)(int.Parse(strs[0])))
        {
            case EmErrorNotice.JUHEANDROIDSIGNATURE_SUCC: // 成功
                log("JUHEANDROIDSIGNATURE_SUCC JuheGameSdk.realPay()");
                JuheGameSdk.realPay(strs[1]);
                break;
            case EmErrorNotice.JUHEANDROIDSIGNATURE_FAIL: //提示出错
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)(int.Parse(strs[0]))).ToString()));
                break;
            case EmErrorNotice.JUHEANDROIDSIGNATURE_SIGNATURECONTEXT_CANNOT_NULL:
            case EmErrorNotice.JUHEANDROIDSIGNATURE_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.JUHEANDROIDSIGNATURE_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.JUHEANDROIDSIGNATURE_SAFEMD5_ERROE:
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)(int.Parse(strs[0]))).ToString()));
                break;
            default://未知错误
                break;
        }
    }

}
