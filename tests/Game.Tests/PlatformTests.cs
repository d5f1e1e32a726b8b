/*
 * Runs the charge flow of the ZhangQu channel. Buy asks RechargeManager for an SDK recharge and
 * answers the order request the client sends to the login server address. It then waits until the
 * returned order number is kept. The same listener also serves the game server url, so any later
 * POST to it is what the client sent after the purchase. The constructor sets the static platform,
 * login, server and role state the flow reads, and Dispose resets the parts that would carry into
 * other tests.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using FengBao_StaticData;
using UnityEngine;
using Xunit;

// A purchase on a platform SDK channel: the order from the login server, the SDK's pay, and what
// follows when the SDK reports the payment, against a local HTTP listener in the place of the
// login server and the game server's /hr url.
public class PlatformTests : IDisposable
{
    /// <summary>
    /// The order number the order reply hands back. The check sent to the game server must carry
    /// the same number.
    /// </summary>
    const long OrderNo = 4711;

    readonly HttpListener listener = new HttpListener();
    readonly GameObject main;

    public PlatformTests()
    {
        PlayerLoopHost.Reset();
        // Port 0 yields a free port, and the probe is stopped so HttpListener can take it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string server = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(server);
        listener.Start();
        NetService.ClearAllData();
        NetService.instance.SetUrl(server + "hr?uid=7");
        // Order requests go to the login server address, so pointing it at this listener lets one
        // NextRequest loop see both kinds of request.
        DownloadManager.loginServerInfo = server;

        Main.platformType = PlatformType.ZhangQu;
        GameObject force = new GameObject("ForceInput");
        force.AddComponent<ForceInputCtrl>();
        PlayerLoopHost.FillEmptyFields(force);
        main = new GameObject("Main");
        main.AddComponent<LoginManager>().userID = "u1";
        main.AddComponent<RechargeManager>();
        main.AddComponent<ZhangQuCallbackMessage>();
        LoginManager.isYKLogin = false;
        LoginManager.curSlectedGameServer = new GameServerVO { serverID = 3 };
        RoleDataCenter.roleInfoData = new GC_Loading_Role_Msg();
        // roleKey 1001 must appear as humanId in the order request. Diamond 60 is checked
        // unchanged when nothing is paid.
        RoleDataCenter.roleInfoData.roleInfoBean.roleKey = 1001;
        RoleDataCenter.roleInfoData.roleResBean.diamond = 60;
    }

    public void Dispose()
    {
        listener.Close();
        Main.platformType = 0;
        LoginManager.curSlectedGameServer = null;
        PlayerLoopHost.Reset();
    }

    /// <summary>
    /// frames bounds the pumping. The default of 1000 serves waits that must succeed, and a shorter
    /// run is used where no request is expected.
    /// </summary>
    static bool RunFrames(Func<bool> done, int frames = 1000)
    {
        return PlayerLoopHost.RunUntil(() => { Thread.Sleep(5); return done(); }, frames, 0.02f);
    }

    HttpListenerContext NextRequest()
    {
        Task<HttpListenerContext> next = listener.GetContextAsync();
        Assert.True(RunFrames(() => next.IsCompleted), "no request reached the server");
        return next.Result;
    }

    static void Reply(HttpListenerContext context, byte[] body)
    {
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }

    // Buys the 60-diamond charge and answers the order request as the login server does.
    void Buy()
    {
        ChargeTemplateVO charge = new ChargeTemplateVO();
        charge.appstoreType = "diamond_60";
        charge.chargeRmb = 6;
        charge.awardNum = 60;
        charge.nameLangId = "Charge_60";
        RechargeManager.GetInstance().SDKRecharge(charge);

        HttpListenerContext order = NextRequest();
        Assert.StartsWith("/chargeOrderServlet.py?", order.Request.RawUrl);
        Assert.Equal("diamond_60", order.Request.QueryString["productId"]);
        Assert.Equal("1001", order.Request.QueryString["humanId"]);
        // The answer body is the success return code, then '&', then the order number.
        Reply(order, System.Text.Encoding.UTF8.GetBytes((int)EmPayOrderReturnCode.CHARGEORDER_SUCC + "&" + OrderNo));
        // orderNumLst stays null until the answer is handled, so this wait marks the order as
        // kept.
        Assert.True(RunFrames(() => RechargeManager.GetInstance().orderNumLst != null));
    }

    static List<KeyValuePair<short, byte[]>> Frames(HttpListenerContext context)
    {
        MemoryStream body = new MemoryStream();
        context.Request.InputStream.CopyTo(body);
        byte[] data = body.ToArray();
        List<KeyValuePair<short, byte[]>> frames = new List<KeyValuePair<short, byte[]>>();
        // Same layout as the requests NetService posts: a 2-byte id, a 4-byte length, then the
        // body, all big-endian.
        for (int position = 0; position < data.Length;)
        {
            int length = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(position + 2));
            frames.Add(new KeyValuePair<short, byte[]>(BinaryPrimitives.ReadInt16BigEndian(data.AsSpan(position)), data.AsSpan(position + 6, length).ToArray()));
            position += 6 + length;
        }
        return frames;
    }

    [Fact]
    public void APurchaseThroughThePlatformSdkEndsUnpaid()
    {
        Buy();
        Task<HttpListenerContext> toGameServer = listener.GetContextAsync();
        // Only 100 frames are pumped because no request should come. The result is ignored, and
        // the assert below checks the task itself.
        RunFrames(() => toGameServer.IsCompleted, 100);

        // The order number is kept as an int while it waits for the SDK's report.
        Assert.Equal(new[] { (int)OrderNo }, RechargeManager.GetInstance().orderNumLst);
        Assert.False(toGameServer.IsCompleted, "the game server was asked about a payment nobody made");
        Assert.Equal(60, RoleDataCenter.roleInfoData.roleResBean.diamond);
    }

    [Fact]
    public void APaymentTheSdkReportsIsCheckedWithTheGameServer()
    {
        Buy();
        // The SDK's pay report is fed straight to the callback component as a JSON string.
        main.GetComponent<ZhangQuCallbackMessage>().OnZhangQuGameSdkCallback("{\"callbackType\":\"Pay\",\"code\":1,\"data\":\"paid\"}");

        HttpListenerContext context = NextRequest();
        Assert.Equal("/hr?uid=7", context.Request.RawUrl);
        List<KeyValuePair<short, byte[]>> frames = Frames(context);
        Reply(context, new byte[0]);

        // Both messages arrive in one POST, charge info first and then the status check.
        Assert.Equal(new[] { NetMessageType.CG_Charge_Info, NetMessageType.CG_Check_Charge_Status }, frames.ConvertAll(f => f.Key));
        MsgReader reader = new MsgReader(frames[1].Value);
        // The check body opens with a count of 1, followed by the single ChargeNoInfo.
        Assert.Equal(1, reader.readInt());
        ChargeNoInfo checkedOrder = new ChargeNoInfo();
        checkedOrder.Read(reader);
        Assert.Equal(OrderNo, checkedOrder.chargeNo);
        // Once checked, the order leaves the waiting list.
        Assert.Empty(RechargeManager.GetInstance().orderNumLst);
    }
}
