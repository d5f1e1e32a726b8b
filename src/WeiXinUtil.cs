/*
 * A lazily created singleton that sends WeiXin share requests through a Java bridge and holds at
 * most one pending success callback. A new send replaces any earlier callback that has not fired
 * yet. WeiXinCallback calls SendMessageSuccesCallback, which invokes the callback and then clears
 * it.
 */
using UnityEngine;

public class WeiXinUtil
{
    private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge("com.dratavo.fblx.WeiXinUtil");
    private CommonDefine.voidfunc sendMessageCallback;

    /// <summary>
    /// 激活渠道场景定义
    /// </summary>
    public enum SceneType
    {
        /// <summary>
        /// Values are passed to Java as their int values, so these numbers must match what the Java
        /// side expects.
        /// </summary>
        WXSceneSession = 0,                 // 聊天界面
        WXSceneTimeline = 1,                // 朋友圈
        WXSceneFavorite = 2,                // 收藏
    }

    private static WeiXinUtil _instance;

    public static WeiXinUtil GetInstance()
    {
        if (_instance == null)
        {
            _instance = new WeiXinUtil();
        }
        return _instance;
    }

    /// <summary>
    /// 发送消息回调
    /// </summary>
    public void SendMessageSuccesCallback()
    {
        if (sendMessageCallback != null)
            sendMessageCallback();
        // Cleared after running, so a repeated success message does not fire the same callback
        // twice.
        sendMessageCallback = null;
    }

    /// <summary>
    /// 向微信发送文字消息
    /// </summary>
    /// <param name="content">消息内容</param>
    /// <param name="type">分享场景</param>
    /// <param name="callback">发送成功后的回调</param>
    public void SendTextMessage(string content, SceneType type, CommonDefine.voidfunc callback)
    {
        sendMessageCallback = callback;
        bridge.CallMethodReturnVoid("SendTextMessage", content, (int)type);
    }

    /// <summary>
    /// 向微信发送LINK链接
    /// </summary>
    /// <param name="title">LINK标题</param>
    /// <param name="description">描述LINK内容</param>
    /// <param name="link">link地址</param>
    /// <param name="type">分享场景</param>
    /// <param name="callback">发送成功后的回调</param>
    public void SendLinkMessage(string title, string description, string link, SceneType type, CommonDefine.voidfunc callback)
    {
        sendMessageCallback = callback;

        // 将消息内容格式化, 用分隔符规定所有消息, 已在Java处拆分
        string msg = string.Format("{0}#{1}#{2}", title, description, link);
        bridge.CallMethodReturnVoid("SendLinkMessage", msg, (int)type);
    }
}
