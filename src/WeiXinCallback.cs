/*
 * Forwards a native send-success message to WeiXinUtil, which runs and clears the callback.
 */
using UnityEngine;

public class WeiXinCallback : MonoBehaviour 
{
    /// <summary>
    /// 当前调用回调39发送微信消息成功
    /// </summary>
    public void ONSendWeiXinMessageSuccesCallback()
    {
        WeiXinUtil.GetInstance().SendMessageSuccesCallback();
    }
}
