/*
 * Toggles a GM panel and turns the panel's input text into a GM command request URL for the
 * current game server.
 */
using UnityEngine;

public class GMControl : MonoBehaviour
{
    public GameObject objGmPanel;

    public UIInput inputSendMsg;


    /// <summary>
    /// on GM Btn Clicked
    /// </summary>
    public void OnGmBtnClicked()
    {
        // Toggles based on the panel's active-in-hierarchy state.
        objGmPanel.SetActive(!objGmPanel.activeInHierarchy);
    }

    /// <summary>
    /// on send msg Btn Clicked
    /// </summary>
    public void OnSendMsgBtnClicked()
    {
        if (!string.IsNullOrEmpty(inputSendMsg.label.text))
        {
            NetService.instance.StartNewCoroutine(GetUrl(inputSendMsg.label.text));
        }
        else {
            Debug.LogError("Please Input content");
        }
    }

    public string GetUrl(string str) {
        string url = null;
        
        GameServerVO gs = LoginManager.GetEffectServerInfo();
        if(gs != null) {
            // Percent-encodes a fixed set of URL characters; all other characters, including '%'
            // itself, pass through unchanged.
            str = str.Replace(" ", "%20").Replace("!", "%21").Replace("&", "%26").Replace("/", "%2F").Replace(":", "%3A").Replace("=", "%3D").Replace("?", "%3F").Replace("~", "%7E");

            url = string.Format("http://{0}:{1}/gmCommand?uid={2}&command={3}", gs.url, gs.port, LoginManager.GetInstance().userID, str);
        }

        // Null when no effective server is known.
        return url;
    }
}
