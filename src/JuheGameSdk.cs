using System.Runtime.InteropServices;
using System;
using UnityEngine;

/// <summary>
/// 聚合SDK的Unity3D C#版本接口
/// </summary>
public class JuheGameSdk : MonoBehaviour
{

#if !UNITY_3_5 && !UNITY_4_0 && !UNITY_4_1 && !UNITY_4_2

#if UNITY_IPHONE && !UNITY_EDITOR
	
	[DllImport ("__Internal")]
	 private static extern int __initSDK(string appid,string appkey,int apptype);

	[DllImport ("__Internal")]
	 private static extern void __login();
	
	[DllImport ("__Internal")]
	 private static extern void __pay(string exchangeRate,string amount,int serverId,string appOrderId,string productName,string productId,string appUserId,string appUserName,string appName,string notifyUrl);
#endif

#endif

    #region Music - Subject
    //初始化sdk,适用于安卓平台接入应用，对应应用包括sdk和服务端部分自定义的功能
    /// <param name="appid">由9158官方提供的接入应用的唯一标识</param>
    /// <param name="appKey">由9158官方提供的接入应用的唯一标识所对应的秘钥</param>
    /// <param name="apptype">接入应用类型</param>

    private const string SDK_JAVA_CLASS = "com.dratavo.tfsgz.official.JuheGameSdk";

    public static void initSDK(string appid, string appKey, int apptype, string getUserInfoUrl)
    {
        print("call initSDK....");
#if !UNITY_3_5 && !UNITY_4_0 && !UNITY_4_1 && !UNITY_4_2

#if UNITY_IPHONE && !UNITY_EDITOR

	        __initSDK(appid,appKey,apptype);
	 
	#else
	        callSdkApi("initSDK", appid, appKey, apptype, getUserInfoUrl);
#endif

#endif
    }

    public static void login()
    {
        print("call login....");
#if !UNITY_3_5 && !UNITY_4_0 && !UNITY_4_1 && !UNITY_4_2

#if UNITY_IPHONE && !UNITY_EDITOR

	    	__login();
	
	#else       
	    	callSdkApi("login");
	
	#endif

#endif
    }


    public static string getUID()
    {
        log("Unity3D getUID calling...");
        using (AndroidJavaClass cls_javaclass = new AndroidJavaClass(@"" + SDK_JAVA_CLASS + ""))
        {
            return cls_javaclass.CallStatic<string>("getUID");
        }
    }

    public static string getSessionID()
    {
        log("Unity3D getSessionID calling...");
        using (AndroidJavaClass cls_javaclass = new AndroidJavaClass(@"" + SDK_JAVA_CLASS + ""))
        {
            return cls_javaclass.CallStatic<string>("getSessionID");
        }
    }

    public static string getToken()
    {
        log("Unity3D getToken calling...");
        using (AndroidJavaClass cls_javaclass = new AndroidJavaClass(@"" + SDK_JAVA_CLASS + ""))
        {
            return cls_javaclass.CallStatic<string>("getToken");
        }
    }

    //sdk支付接口
    public static void pay(string exchangeRate, string amount, int serverId, string appOrderId, string productName, string productId, string appUserId, string appUserName, string appName, string notifyUrl)
    {
#if !UNITY_3_5 && !UNITY_4_0 && !UNITY_4_1 && !UNITY_4_2
		
#if UNITY_IPHONE && !UNITY_EDITOR
	
		__pay(exchangeRate, amount, serverId, appOrderId, productName, productId, appUserId, appUserName, appName, notifyUrl);
	
	#else
		callSdkApi("pay", exchangeRate, amount, serverId, appOrderId, productName, productId, appUserId, appUserName,appName, notifyUrl);
	#endif
		
		#endif
    }
    #endregion

    private static void callSdkApi(string apiName, params System.Object[] args)
    {
        log("Unity3D " + apiName + " calling...");
        using (AndroidJavaClass outter = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            outter.CallStatic(apiName, args);
        }
    }

    private static void log(string msg)
    {
        MonoBehaviour.print(msg);
    }

    public static void realPay(string needcheckmsg)
    {
        callSdkApi("realPay", needcheckmsg);
    }
}
