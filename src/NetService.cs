using UnityEngine;
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

/// <summary>
/// HTTP traffic with the login and game servers. Game requests are posted in order to the /hr url,
/// one batch at a time, as framed messages (short id, int body length, body); a reply body holds
/// framed messages the same way. A request stays in requestList until the server acknowledges it
/// with GC_Aync_Request, so that a failed exchange can be sent again.
/// </summary>
public class NetService : MonoBehaviour
{
    public static bool NET_MESSAGE_COMPRESS = false;
    public static bool NET_MESSAGE_ENCODE = false;

    private static NetService _instance;
    private static List<MsgWriter> requestList = new List<MsgWriter>();
    private static int lastSerialID = 0;
    private static long receiveServerTime = 0;

    private string url;
    private bool isSending = false;
    private bool resendAll = false;

    public static NetService instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("NetService");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<NetService>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        // Every GCMessage subclass registers its reply ids once into GCMessage.dicMessageMethod.
        foreach (Type type in typeof(GCMessage).Assembly.GetTypes())
        {
            if (type.IsSubclassOf(typeof(GCMessage)))
            {
                ((GCMessage)Activator.CreateInstance(type)).GetObservers();
            }
        }
    }

    public void SetUrl(string url)
    {
        this.url = url;
    }

    /// <summary>
    /// GET url; callback receives the reply text, or an empty string when the request fails.
    /// </summary>
    public void StartNewCoroutine(string url, RequestServerCallBack callback = null, bool needWait = false)
    {
        StartCoroutine(Get(url, callback, needWait));
    }

    IEnumerator Get(string url, RequestServerCallBack callback, bool needWait)
    {
        if (needWait)
        {
            UIPanelManagerGlobal.ShowFlower();
        }
        WWW www = new WWW(url);
        yield return www;
        if (needWait)
        {
            UIPanelManagerGlobal.HideFlower();
        }
        string text = www.text;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(url + " error is :" + www.error);
            text = string.Empty;
        }
        if (callback != null)
        {
            callback(text);
        }
    }

    internal void SendPackage(MsgWriter writer, bool needWait)
    {
        writer.serialID = ++lastSerialID;
        writer.sendTimes = 0;
        requestList.Add(writer);
        if (needWait)
        {
            UIPanelManagerGlobal.ShowFlower();
        }
    }

    void Update()
    {
        if (isSending || string.IsNullOrEmpty(url))
        {
            return;
        }
        List<MsgWriter> package = resendAll ? new List<MsgWriter>(requestList) : requestList.FindAll(w => w.sendTimes == 0);
        resendAll = false;
        if (package.Count > 0)
        {
            StartCoroutine(Post(package));
        }
    }

    IEnumerator Post(List<MsgWriter> package)
    {
        isSending = true;
        foreach (MsgWriter writer in package)
        {
            writer.sendTimes++;
            writer.sendTimeOnserverTime = SystemDataCenter.Now();
        }
        WWW www = new WWW(url, Pack(package));
        yield return www;
        isSending = false;
        receiveServerTime = SystemDataCenter.Now();
        if (!requestList.Exists(w => w.sendTimes == 0))
        {
            UIPanelManagerGlobal.HideFlower();
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            OnNetError(www.error);
        }
        else
        {
            Receive(www.bytes);
        }
    }

    static byte[] Pack(List<MsgWriter> package)
    {
        MemoryStream body = new MemoryStream();
        byte[] head = new byte[6];
        foreach (MsgWriter writer in package)
        {
            BinaryPrimitives.WriteInt16BigEndian(head, writer.messageID);
            BinaryPrimitives.WriteInt32BigEndian(head.AsSpan(2), (int)writer.ms.Length);
            body.Write(head, 0, head.Length);
            writer.ms.WriteTo(body);
        }
        byte[] data = body.ToArray();
        if (NET_MESSAGE_COMPRESS)
        {
            MemoryStream packed = new MemoryStream();
            using (GZipStream gzip = new GZipStream(packed, CompressionMode.Compress))
            {
                gzip.Write(data, 0, data.Length);
            }
            data = packed.ToArray();
        }
        if (NET_MESSAGE_ENCODE)
        {
            data = DataHelper.Encode(data);
        }
        return data;
    }

    /// <summary>
    /// Hands every framed message of a reply body to its registered reader, in order. A body cut
    /// off inside a frame dispatches nothing and goes to the reconnect path.
    /// </summary>
    static void Receive(byte[] data)
    {
        if (NET_MESSAGE_ENCODE)
        {
            data = DataHelper.Decode(data);
        }
        if (NET_MESSAGE_COMPRESS)
        {
            MemoryStream unpacked = new MemoryStream();
            using (GZipStream gzip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            {
                gzip.CopyTo(unpacked);
            }
            data = unpacked.ToArray();
        }
        List<short> ids = new List<short>();
        List<byte[]> bodies = new List<byte[]>();
        int position = 0;
        while (position < data.Length)
        {
            int length = data.Length - position < 6 ? -1 : BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(position + 2));
            if (length < 0 || length > data.Length - position - 6)
            {
                OnNetError("reply cut off at byte " + position + " of " + data.Length);
                return;
            }
            ids.Add(BinaryPrimitives.ReadInt16BigEndian(data.AsSpan(position)));
            bodies.Add(data.AsSpan(position + 6, length).ToArray());
            position += 6 + length;
        }
        for (int i = 0; i < ids.Count; i++)
        {
            GCMessage.SocketCallbackFunc func;
            if (GCMessage.dicMessageMethod.TryGetValue(ids[i], out func))
            {
                MsgReader reader = GCMessage.ObtainReader(bodies[i]);
                func(reader);
                GCMessage.RecycleReader(reader);
            }
            else
            {
                Debug.LogError("NetService: no reader registered for message " + ids[i]);
            }
        }
    }

    static void OnNetError(string error)
    {
        Debug.LogError("NetService: " + error);
        if (MUtils.reconnectType == EReconnectType.ReconnectWithoutLoginUI)
        {
            ResendExceptionPackage();
        }
        else if (!UIReconnectPanel.panelIsOpen)
        {
            UIReconnectPanel.OpenReconnectPanel(error);
        }
    }

    /// <summary>
    /// The server acknowledges requests in the order it got them, so the oldest one is done.
    /// One that took longer than SystemDataCenter.minProcessTime is reported.
    /// </summary>
    public static void RemoveRequestBeanFromList(GC_Aync_Request_Msg msg)
    {
        if (requestList.Count == 0)
        {
            return;
        }
        MsgWriter writer = requestList[0];
        requestList.RemoveAt(0);
        long finalTime = SystemDataCenter.Now();
        if (finalTime - writer.sendTimeOnserverTime > SystemDataCenter.minProcessTime)
        {
            Main.GetInstance().SendMsgHandlerUrl(writer, finalTime, receiveServerTime);
        }
        CGMessage.RecycleWriter(writer);
    }

    public static void ResendExceptionPackage()
    {
        instance.resendAll = true;
    }

    public static void ClearAllData()
    {
        foreach (MsgWriter writer in requestList)
        {
            CGMessage.RecycleWriter(writer);
        }
        requestList.Clear();
    }
}
