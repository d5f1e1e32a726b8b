/*
 * Static bridge from Unity to a Java class on Android. Each method calls the Java static method of
 * the same name through AndroidJavaClass. Void methods go through callSdkApi and drop any result;
 * the getters return the Java string unchanged. No state is kept, because each call creates and
 * disposes its own handle. Arguments are passed by position, so the types and order here must
 * match the Java signatures.
 */
using UnityEngine;

public class ZhangQuGameSdk : MonoBehaviour
{
	/// <summary>
	/// The methods below repeat this class name as a literal rather than reading the constant, so a
	/// change must be made in each one.
	/// </summary>
	private const string SDK_JAVA_CLASS = "com.gallenex.dsdz.zq.ZhangQuGameSdk";

	/// <summary>
	/// apptype crosses as an int and getUserInfoUrl as a string, after appid and appKey.
	/// </summary>
	public static void initSDK(string appid, string appKey, int apptype, string getUserInfoUrl)
	{
		MonoBehaviour.print("call initSDK....");
		callSdkApi("initSDK", appid, appKey, apptype, getUserInfoUrl);
	}

	public static void login()
	{
		MonoBehaviour.print("call login....");
		callSdkApi("login");
	}

	public static void openUserCenter()
	{
		MonoBehaviour.print("call openUserCenter....");
		callSdkApi("openUserCenter");
	}

	public static void openSwitchAccount()
	{
		MonoBehaviour.print("call openSwitchAccount....");
		callSdkApi("openSwitchAccount");
	}

	public static void openUserLogout()
	{
		MonoBehaviour.print("call openUserLogout....");
		callSdkApi("openUserLogout");
	}

	public static void openCustomerFeedback()
	{
		MonoBehaviour.print("call openCustomerFeedback....");
		callSdkApi("openCustomerFeedback");
	}

	/// <summary>
	/// getUID and getToken are read by ZhangQuAndroidSDK.pxUserLoginCenterServer once the SDK
	/// reports a login.
	/// </summary>
	public static string getUID()
	{
		log("Unity3D getUID calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.gallenex.dsdz.zq.ZhangQuGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("getUID", new object[0]);
		}
	}

	public static string getUserName()
	{
		log("Unity3D getUserName calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.gallenex.dsdz.zq.ZhangQuGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("getUserName", new object[0]);
		}
	}

	public static string getSessionID()
	{
		log("Unity3D getSessionID calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.gallenex.dsdz.zq.ZhangQuGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("getSessionID", new object[0]);
		}
	}

	/// <summary>
	/// The service id is included in both the login URL and its MD5 signature.
	/// </summary>
	public static string getServiceId()
	{
		log("Unity3D getServiceId calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.gallenex.dsdz.zq.ZhangQuGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("getServiceId", new object[0]);
		}
	}

	public static string getToken()
	{
		log("Unity3D getToken calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.gallenex.dsdz.zq.ZhangQuGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("getToken", new object[0]);
		}
	}

	/// <summary>
	/// The support flags come back as strings, so callers must interpret the text.
	/// </summary>
	public static string isOpenUserCenterSupport()
	{
		log("Unity3D isOpenUserCenterSupport calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.gallenex.dsdz.zq.ZhangQuGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("isOpenUserCenterSupport", new object[0]);
		}
	}

	public static string isopenSwitchAccountSupport()
	{
		log("Unity3D isopenSwitchAccountSupport calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.gallenex.dsdz.zq.ZhangQuGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("isopenSwitchAccountSupport", new object[0]);
		}
	}

	public static string isopenUserLogoutSupport()
	{
		log("Unity3D isopenUserLogoutSupport calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.gallenex.dsdz.zq.ZhangQuGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("isopenUserLogoutSupport", new object[0]);
		}
	}

	/// <summary>
	/// Sends type as an int followed by six strings, in the order shown.
	/// </summary>
	public static void setGameInfo(int type, string gameservername, string gameserverid, string rolename, string roleid, string rolelv, string roleviplv)
	{
		callSdkApi("setGameInfo", type, gameservername, gameserverid, rolename, roleid, rolelv, roleviplv);
	}

	public static void logout()
	{
		MonoBehaviour.print("call logout....");
		callSdkApi("logout");
	}

	/// <summary>
	/// Sends twelve positional arguments: exchangeRate and amount as strings, serverId,
	/// awardYuanBao and isMonthCard as boxed ints, and the rest as strings.
	/// </summary>
	public static void pay(string exchangeRate, string amount, int serverId, string appOrderId, string productName, string productId, string appUserId, string appUserName, string appName, string notifyUrl, int awardYuanBao, int isMonthCard)
	{
		callSdkApi("pay", exchangeRate, amount, serverId, appOrderId, productName, productId, appUserId, appUserName, appName, notifyUrl, awardYuanBao, isMonthCard);
	}

	/// <summary>
	/// Uses the non-generic CallStatic, so any Java return value is dropped; each element of args
	/// becomes one Java argument.
	/// </summary>
	private static void callSdkApi(string apiName, params object[] args)
	{
		log("Unity3D " + apiName + " calling...");
		using AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.gallenex.dsdz.zq.ZhangQuGameSdk");
		androidJavaClass.CallStatic(apiName, args);
	}

	private static void log(string msg)
	{
		MonoBehaviour.print(msg);
	}
}
