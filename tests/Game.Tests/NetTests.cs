/*
 * Drives NetService's HTTP exchange end to end. Each test queues client requests or server
 * replies, then pumps the player loop until the local listener sees the POST, and decodes or
 * answers it. Frames and Frame read and write one wire layout: a big-endian short message id, a
 * big-endian int body length, and then the body. A reply is any run of such frames, and one
 * request may carry several. NetService is static, so the constructor clears it and points it at a
 * fresh port before every test.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The client's game traffic through NetService, against a local HTTP listener in the place of the
// game server's /hr url.
public class NetTests : IDisposable
{
    readonly HttpListener listener = new HttpListener();

    public NetTests()
    {
        // Binding to port 0 lets the OS pick a free port. The probe is stopped at once so
        // HttpListener can take the same port for its prefix.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        // NetService's data and url are static and shared by all tests, so they are cleared before
        // the new url is set.
        NetService.ClearAllData();
        NetService.instance.SetUrl("http://127.0.0.1:" + port + "/hr?uid=7");
    }

    public void Dispose()
    {
        listener.Close();
    }

    static bool RunFrames(Func<bool> done)
    {
        // Each check sleeps 5 ms so the listener's and the client's background work can advance
        // between frames. At most 1000 frames of 0.02 seconds run, and the result is false if done
        // never held.
        return PlayerLoopHost.RunUntil(() => { Thread.Sleep(5); return done(); }, 1000, 0.02f);
    }

    HttpListenerContext NextRequest()
    {
        // The accept is started before pumping, so a POST sent during the frames is caught. A
        // timeout fails the test with a message instead of blocking on Result.
        Task<HttpListenerContext> next = listener.GetContextAsync();
        Assert.True(RunFrames(() => next.IsCompleted), "no request reached the server");
        return next.Result;
    }

    static List<KeyValuePair<short, byte[]>> Frames(HttpListenerContext context)
    {
        MemoryStream body = new MemoryStream();
        context.Request.InputStream.CopyTo(body);
        byte[] data = body.ToArray();
        List<KeyValuePair<short, byte[]>> frames = new List<KeyValuePair<short, byte[]>>();
        // Example: id 7 with a 3-byte body takes bytes 0-1 for the id, 2-5 for the length 3 and
        // 6-8 for the body, and position then moves on by 9. An empty request body gives no
        // frames.
        for (int position = 0; position < data.Length;)
        {
            int length = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(position + 2));
            frames.Add(new KeyValuePair<short, byte[]>(BinaryPrimitives.ReadInt16BigEndian(data.AsSpan(position)), data.AsSpan(position + 6, length).ToArray()));
            position += 6 + length;
        }
        return frames;
    }

    static byte[] Frame(short id, byte[] body)
    {
        byte[] frame = new byte[6 + body.Length];
        BinaryPrimitives.WriteInt16BigEndian(frame, id);
        BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(2), body.Length);
        body.CopyTo(frame, 6);
        return frame;
    }

    static byte[] SystemTime(long time)
    {
        MsgWriter writer = new MsgWriter();
        new GC_System_Time_Msg { feedback = 1000, time = time }.Write(writer);
        return Frame(NetMessageType.GC_System_Time, writer.ms.ToArray());
    }

    static void Reply(HttpListenerContext context, params byte[][] frames)
    {
        MemoryStream body = new MemoryStream();
        foreach (byte[] frame in frames)
        {
            body.Write(frame, 0, frame.Length);
        }
        // Closing the response sends it, so with no frames the client gets an empty body.
        context.Response.OutputStream.Write(body.ToArray(), 0, (int)body.Length);
        context.Response.Close();
    }

    [Fact]
    public void RequestsAreFramedInOnePostWithTheirIdsAndFields()
    {
        // Both calls run before the listener is asked for a request, so the test expects them in
        // one POST, in call order.
        RoleCGMessage.CG_Rename("Zhao Yun", false);
        EquipCGMessage.CG_Dress_Equip(31L, 4000000001L, false);

        HttpListenerContext context = NextRequest();
        Assert.Equal("POST", context.Request.HttpMethod);
        Assert.Equal("/hr?uid=7", context.Request.RawUrl);
        List<KeyValuePair<short, byte[]>> frames = Frames(context);
        Reply(context);

        Assert.Equal(2, frames.Count);
        Assert.Equal(NetMessageType.CG_Rename, frames[0].Key);
        CG_Rename_Msg rename = new CG_Rename_Msg();
        rename.Read(new MsgReader(frames[0].Value));
        Assert.Equal("Zhao Yun", rename.name);
        Assert.Equal(NetMessageType.CG_Dress_Equip, frames[1].Key);
        CG_Dress_Equip_Msg dress = new CG_Dress_Equip_Msg();
        MsgReader reader = new MsgReader(frames[1].Value);
        dress.Read(reader);
        Assert.Equal(31L, dress.heroKey);
        Assert.Equal(4000000001L, dress.equipKey);
        // The reader has nothing left, so the dress body holds exactly the two keys.
        Assert.Throws<EndOfStreamException>(() => reader.readByte());
    }

    [Fact]
    public void EveryMessageOfAReplyReachesItsHandler()
    {
        MsgWriter writer = new MsgWriter();
        new GC_GET_STARGIFTBAG_DATA_Msg { feedback = 1000, activityId = 52, desc = "Star gifts" }.Write(writer);
        // The server clock is set an hour behind the local one. The delay check below allows up to
        // one extra minute for the test's own run time.
        long serverTime = MUtils.GetUtcDateTimeJAVALong() - 3600000L;
        SystemCGMessage.CG_Sys_GetTime(false);

        // The time frame comes after the star gift frame, so the delay check shows that a reply's
        // later frames are handled too.
        Reply(NextRequest(), Frame(NetMessageType.GC_GET_STARGIFTBAG_DATA, writer.ms.ToArray()), SystemTime(serverTime));

        Assert.True(RunFrames(() => ActivitydataCenter.currentStarPacketData != null && ActivitydataCenter.currentStarPacketData.activityId == 52));
        Assert.Equal("Star gifts", ActivitydataCenter.currentStarPacketData.desc);
        Assert.InRange(SystemDataCenter.serverTimeDelay, 3600000L, 3660000L);
    }

    [Fact]
    public void AnUnknownIdIsLoggedAndTheRestOfTheReplyStillHandled()
    {
        List<string> errors = new List<string>();
        // Only error-level log lines are kept, and the handler is removed right after the pumping,
        // before any assert runs.
        Application.LogCallback log = (condition, stackTrace, type) => { if (type == LogType.Error) errors.Add(condition); };
        Application.logMessageReceived += log;
        long serverTime = MUtils.GetUtcDateTimeJAVALong() - 7200000L;
        SystemCGMessage.CG_Sys_GetTime(false);

        // The unknown id comes first with a 3-byte body, so the time frame after it only parses if
        // that body is skipped by its length.
        Reply(NextRequest(), Frame(31999, new byte[] { 1, 2, 3 }), SystemTime(serverTime));
        bool handled = RunFrames(() => SystemDataCenter.serverTimeDelay >= 7200000L);
        Application.logMessageReceived -= log;

        Assert.True(handled);
        Assert.Contains(errors, e => e.Contains("31999"));
    }

    [Fact]
    public void ACutOffReplyDispatchesNothingAndTheRequestIsSentAgain()
    {
        // The reconnect mode is static, so it is saved here and restored before the asserts.
        EReconnectType reconnectType = MUtils.reconnectType;
        MUtils.reconnectType = EReconnectType.ReconnectWithoutLoginUI;
        SystemDataCenter.serverTimeDelay = 0;
        RoleCGMessage.CG_Rename("Ma Chao", false);

        byte[] reply = SystemTime(MUtils.GetUtcDateTimeJAVALong() - 3600000L);
        // Dropping the last 3 bytes leaves a time frame whose declared length runs past the body.
        Reply(NextRequest(), reply.AsSpan(0, reply.Length - 3).ToArray());
        HttpListenerContext again = NextRequest();
        List<KeyValuePair<short, byte[]>> frames = Frames(again);
        Reply(again);
        MUtils.reconnectType = reconnectType;

        // The delay was zeroed before the cut reply, so zero here shows the time frame was never
        // handled.
        Assert.Equal(0, SystemDataCenter.serverTimeDelay);
        Assert.Single(frames);
        Assert.Equal(NetMessageType.CG_Rename, frames[0].Key);
        CG_Rename_Msg rename = new CG_Rename_Msg();
        rename.Read(new MsgReader(frames[0].Value));
        Assert.Equal("Ma Chao", rename.name);
    }
}
