/*
 * Static bridge from Unity to a Java class on Android. Each public method logs a line and then
 * calls the Java static method of the same name through AndroidJavaClass. Void calls go through
 * callSdkApi and discard any return value; the getters return the Java string directly. Nothing is
 * kept between calls, because every call opens and disposes its own AndroidJavaClass handle.
 * UploadUserInfo and SetPayUserInfo gather server and role fields from LoginManager and
 * RoleDataCenter and pass them all as strings by position, so their order must match the Java
 * signature.
 */
using UnityEngine;

public class QuickSDKGameSdk : MonoBehaviour
{
	/// <summary>
	/// Every method below repeats this class name as a literal instead of reading the constant, so
	/// retargeting the bridge means editing each literal as well.
	/// </summary>
	private const string SDK_JAVA_CLASS = "com.dratavo.tfsg.qk.QuickSDKGameSdk";

	public static void openSwitchAccount()
	{
		MonoBehaviour.print("call openSwitchAccount....");
		callSdkApi("openSwitchAccount");
	}

	public static void openUserCenter()
	{
		MonoBehaviour.print("call openUserCenter....");
		callSdkApi("openUserCenter");
	}

	public static void openCustomerFeedback()
	{
		MonoBehaviour.print("call openCustomerFeedback....");
		callSdkApi("openCustomerFeedback");
	}

	/// <summary>
	/// Returns the Java method's string result unchanged; the using block disposes the class handle
	/// after CallStatic returns.
	/// </summary>
	public static string getSDKAppID()
	{
		log("Unity3D getSDKAppID calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.dratavo.tfsg.qk.QuickSDKGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("getSDKAppID", new object[0]);
		}
	}

	public static string getServiceId()
	{
		log("Unity3D getServiceId calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.dratavo.tfsg.qk.QuickSDKGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("getServiceId", new object[0]);
		}
	}

	public static string getGameCodeId()
	{
		log("Unity3D getGameCodeId calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.dratavo.tfsg.qk.QuickSDKGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("getGameCodeId", new object[0]);
		}
	}

	/// <summary>
	/// The support checks return the Java result as a string, not a bool, so callers must compare
	/// the text themselves.
	/// </summary>
	public static string isOpenUserCenterSupport()
	{
		log("Unity3D isOpenUserCenterSupport calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.dratavo.tfsg.qk.QuickSDKGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("isOpenUserCenterSupport", new object[0]);
		}
	}

	public static string isopenSwitchAccountSupport()
	{
		log("Unity3D isopenSwitchAccountSupport calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.dratavo.tfsg.qk.QuickSDKGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("isopenSwitchAccountSupport", new object[0]);
		}
	}

	public static string isopenUserLogoutSupport()
	{
		log("Unity3D isopenUserLogoutSupport calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.dratavo.tfsg.qk.QuickSDKGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("isopenUserLogoutSupport", new object[0]);
		}
	}

	public static string IsShowExitDialogSupport()
	{
		log("Unity3D IsShowExitDialogSupport calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.dratavo.tfsg.qk.QuickSDKGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("IsShowExitDialogSupport", new object[0]);
		}
	}

	/// <summary>
	/// The two values cross to Java as string arguments in the order appid, appKey.
	/// </summary>
	public static void initSDK(string appid, string appKey)
	{
		MonoBehaviour.print("call initSDK....");
		callSdkApi("initSDK", appid, appKey);
	}

	public static void login()
	{
		MonoBehaviour.print("call login....");
		callSdkApi("login");
	}

	public static void logout()
	{
		MonoBehaviour.print("call logout....");
		callSdkApi("logout");
	}

	public static void exit()
	{
		MonoBehaviour.print("call exit....");
		callSdkApi("exit");
	}

	/// <summary>
	/// productCount and productAmount are boxed ints in the params array, so the Java side receives
	/// them as int arguments between the string ones.
	/// </summary>
	public static void pay(string appOrderId, string productName, int productCount, int productAmount, string productID)
	{
		callSdkApi("pay", appOrderId, productName, productCount, productAmount, productID);
	}

	/// <summary>
	/// Sends ten string arguments to Java: server id, server name, role name, role key, level, VIP
	/// level, diamonds, club id, creation time, and then isnew as the literal "true" or "false". It
	/// assumes the effective server and RoleDataCenter role data are already loaded.
	/// </summary>
	public static void UploadUserInfo(bool isnew)
	{
		GameServerVO effectServerInfo = LoginManager.GetEffectServerInfo();
		string name = RoleDataCenter.roleInfoData.roleInfoBean.name;
		int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
		int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		string text = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
		int diamond = RoleDataCenter.roleInfoData.roleResBean.diamond;
		string text2 = RoleDataCenter.roleInfoData.roleInfoBean.clubId.ToString();
		string text3 = RoleDataCenter.roleInfoData.roleInfoBean.creatTime.ToString();
		callSdkApi("UploadUserInfo", effectServerInfo.serverID.ToString(), effectServerInfo.serverName, name, text, lv.ToString(), vipLv.ToString(), diamond.ToString(), text2, text3, isnew ? "true" : "false");
	}

	/// <summary>
	/// Sends the same nine role and server fields in the same order as UploadUserInfo, but without
	/// the trailing new-role flag.
	/// </summary>
	public static void SetPayUserInfo()
	{
		GameServerVO effectServerInfo = LoginManager.GetEffectServerInfo();
		string name = RoleDataCenter.roleInfoData.roleInfoBean.name;
		int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
		int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		string text = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
		int diamond = RoleDataCenter.roleInfoData.roleResBean.diamond;
		string text2 = RoleDataCenter.roleInfoData.roleInfoBean.clubId.ToString();
		string text3 = RoleDataCenter.roleInfoData.roleInfoBean.creatTime.ToString();
		callSdkApi("SetPayUserInfo", effectServerInfo.serverID.ToString(), effectServerInfo.serverName, name, text, lv.ToString(), vipLv.ToString(), diamond.ToString(), text2, text3);
	}

	/// <summary>
	/// Uses the non-generic CallStatic, so any Java return value is dropped. Each element of args
	/// becomes one positional Java argument.
	/// </summary>
	private static void callSdkApi(string apiName, params object[] args)
	{
		log("Unity3D " + apiName + " calling...");
		using AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.dratavo.tfsg.qk.QuickSDKGameSdk");
		androidJavaClass.CallStatic(apiName, args);
	}

	private static void log(string msg)
	{
		MonoBehaviour.print(msg);
	}
}
