/*
 * Supplies three address strings, preferring values fetched from the login server and falling back
 * to localized text until those arrive. RequestSetupInfo starts the fetch coroutine only while any
 * of the three is still empty. The coroutine signs the player, role, platform and server
 * identifiers with an MD5 digest, sends them as query parameters, and on a success code stores the
 * three fields from a reply split on '|'.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using Object = UnityEngine.Object;

public class SetUpInfoManager : MonoBehaviour
{
    string qqAddress;
    string bbsAddress;
    string bugReportAddress;

    /// <summary>
    /// Set in Awake; GetInstance returns null until an instance has woken.
    /// </summary>
    static SetUpInfoManager instance;
    public static SetUpInfoManager GetInstance()
    {
        return instance;
    }

    public string GetQQAddress()
    {
        // A null or empty field means no server value yet, so the localized default is returned.
        if(string.IsNullOrEmpty(qqAddress))
        {
            return StormLocalization.Get("setting_info_qq_address");
        }
        return qqAddress;
    }

    public string GetBBSAddress()
    {
        if (string.IsNullOrEmpty(bbsAddress))
        {
            return StormLocalization.Get("setting_info_bbs_address");
        }
        return bbsAddress;
    }

    public string GetBugReportAddress()
    {
        if (string.IsNullOrEmpty(bugReportAddress))
        {
            return StormLocalization.Get("setting_info_bug_report_address");
        }
        return bugReportAddress;
    }
   
	// Use this for initialization
	void Awake () {
        instance = this;
	}
	
   public void RequestSetupInfo()
   {
       // Once all three fields are filled, further calls do nothing.
       if (string.IsNullOrEmpty(qqAddress) || string.IsNullOrEmpty(bbsAddress) || string.IsNullOrEmpty(bugReportAddress))
       {
           StartCoroutine(RequestInfo());
       }
   }

    IEnumerator RequestInfo()
    {
        string passportId = LoginManager.GetInstance().userID;
        string humanId = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();

        string sdkEnum = Main.platformType.ToString();
        string serverId = LoginManager.GetEffectServerInfo().serverID.ToString();

        // The digest covers the four identifiers in query order plus a fixed suffix and is
        // upper-cased before it is sent as safeMd5.
        string md5Str = MUtils.Get16Md5Str(passportId + humanId + sdkEnum + serverId + "YOUR_SIGN_KEY").ToUpper();
        StringBuilder strbld = new StringBuilder();
        strbld.Append(DownloadManager.loginServerInfo);
        strbld.Append("clientConfig.py");
        strbld.Append("?");
        strbld.AppendFormat("{0}={1}&", "passportId", passportId);
        strbld.AppendFormat("{0}={1}&", "humanId", humanId);
        strbld.AppendFormat("{0}={1}&", "sdkEnum", sdkEnum);
        strbld.AppendFormat("{0}={1}&", "serverId", serverId);
        strbld.AppendFormat("{0}={1}&", "gameCode", "3");
        strbld.AppendFormat("{0}={1}", "safeMd5", md5Str);

        Debug.Log("set info Request:" + strbld.ToString());
         
        WWW www = new WWW(strbld.ToString());
        // Yielding the WWW suspends the coroutine until the response or an error arrives.
        yield return www;
        
        if (www.error != null)
        {
            Debug.LogError("request set info error,error is:"+www.error);
        }
        else
        {
            Debug.Log("request set info ok:"+www.text);
            // Field 0 is the return code and fields 1 to 3 are stored in the order below; a
            // failure code or any field count other than four leaves the fields unchanged, so a
            // later RequestSetupInfo tries again.
            string[] returns = www.text.Split('|');
            EmClientSettingInfoReturnCode code = (EmClientSettingInfoReturnCode)(int.Parse(returns[0]));

            if (code != EmClientSettingInfoReturnCode.CLIENTCONFIG_SUCC)
            {
                yield break;
            }

            if (returns.Length == 4)
            {
                qqAddress = returns[1];
                bbsAddress = returns[2];
                bugReportAddress = returns[3];
            }
            else
            {
                Debug.LogError("param num error " + returns.Length + " " + www.text);
            }
        }
    }
}
