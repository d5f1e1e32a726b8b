// Stand-in for the game's servers: the center, login and game servers as one HTTP server on 127.0.0.1.
// A text page answers by its script name (the last part of the path); /hr?uid=N answers the framed messages
// of its body (16-bit id, 32-bit length, body; big-endian, as NetService frames them) with the handlers that
// the areas (the classes deriving from Area in this assembly) register for their CG ids, each request's
// replies followed by GC_Aync_Request. An unknown CG id is logged and answered with nothing.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

namespace ServerStandIn
{
    public class StandIn : IDisposable
    {
        public const string Host = "127.0.0.1";
        public readonly int Port;
        // false: new roles start the beginners' guide at its first step and go to the tutorial battle.
        public readonly bool GuideFinished;

        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, Func<Page, string>> pages = new Dictionary<string, Func<Page, string>>();
        readonly Dictionary<short, Action<Call>> handlers = new Dictionary<short, Action<Call>>();
        readonly Dictionary<long, User> users = new Dictionary<long, User>();
        // What the areas send while a role loads, after GC_Loading_Role and before GC_Enter_Game.
        public readonly List<Action<Call>> Loading = new List<Action<Call>>();
        static readonly Dictionary<short, string> names = new Dictionary<short, string>();

        public StandIn(int port, bool guideFinished = true)
        {
            Port = port;
            GuideFinished = guideFinished;
            foreach (Type t in typeof(StandIn).Assembly.GetTypes())
                if (t.IsSubclassOf(typeof(Area)) && !t.IsAbstract) ((Area)Activator.CreateInstance(t)).Register(this);
        }

        public string Address => "http://" + Host + ":" + Port + "/";

        // The servers' clock: this machine's, moved by Shift (--clock HH:MM starts it at that time of day), so that each
        // phase of the day's events can be tried. The client takes its time from the server (GC_System_Time).
        public static TimeSpan Shift;
        public static DateTimeOffset Now => DateTimeOffset.Now + Shift;

        // The port of centerServerAddress in the packaged setting file, which the client reads.
        public static int SettingPort()
        {
            foreach (string line in File.ReadAllLines(Path.Combine(UnityEngine.Application.streamingAssetsPath, "setting.txt")))
            {
                int at = line.IndexOf('=');
                if (at > 0 && line.Substring(0, at).Trim() == "centerServerAddress") return new Uri(line.Substring(at + 1).Trim()).Port;
            }
            throw new InvalidDataException("setting.txt has no centerServerAddress");
        }

        // A page named script; a name ending in * answers every script that starts with what comes before it.
        public void Page(string script, Func<Page, string> answer) => pages[script] = answer;

        public void On(short cgId, Action<Call> handle) => handlers[cgId] = handle;

        public User NewUser(bool guest)
        {
            User user = new User { Id = users.Count + 1, Code = Guid.NewGuid().ToString("N").Substring(0, 16), Guest = guest };
            users.Add(user.Id, user);
            return user;
        }

        public User FindUser(long id) => users.TryGetValue(id, out User user) ? user : null;

        public IEnumerable<User> Users => users.Values;

        public void Start()
        {
            listener.Prefixes.Add(Address);
            listener.Start();
            new Thread(Run) { IsBackground = true, Name = "server" }.Start();
            Log("listening on " + Address + (GuideFinished ? "" : " (new roles start the beginners' guide)"));
        }

        public void Dispose() => listener.Close();

        public static void Log(string line) => Console.WriteLine("server: " + line);

        void Run()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                // One request at a time; a test reads the roles under the same lock, never half answered.
                lock (this)
                {
                    try { Answer(context); }
                    catch (Exception e)
                    {
                        Log(context.Request.RawUrl + " failed: " + e);
                        // The listener may have closed under the answer (the server was stopped).
                        try { context.Response.StatusCode = 500; } catch (ObjectDisposedException) { }
                    }
                    try { context.Response.Close(); } catch (Exception) { }
                }
            }
        }

        void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string script = path.Substring(path.LastIndexOf('/') + 1);
            byte[] body;
            if (script == "hr")
            {
                MemoryStream data = new MemoryStream();
                context.Request.InputStream.CopyTo(data);
                body = Messages(context.Request.QueryString["uid"], data.ToArray());
            }
            else
            {
                Func<Page, string> answer = Find(script);
                if (answer == null)
                {
                    Log(path + ": no such page");
                    context.Response.StatusCode = 404;
                    return;
                }
                string text = answer(new Page(this, script, context.Request.QueryString));
                if (text.Length > 0) Log(script + " -> " + (text.Length > 120 ? text.Substring(0, 120) + "..." : text));
                body = Encoding.UTF8.GetBytes(text);
            }
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        Func<Page, string> Find(string script)
        {
            if (pages.TryGetValue(script, out Func<Page, string> answer)) return answer;
            foreach (KeyValuePair<string, Func<Page, string>> page in pages)
                if (page.Key.EndsWith("*") && script.StartsWith(page.Key.TrimEnd('*'))) return page.Value;
            return null;
        }

        byte[] Messages(string uid, byte[] data)
        {
            MemoryStream reply = new MemoryStream();
            User user = long.TryParse(uid, out long id) ? FindUser(id) : null;
            if (user == null)
            {
                Log("/hr for unknown user " + uid + ": answered with nothing");
                return reply.ToArray();
            }
            for (int position = 0; position + 6 <= data.Length;)
            {
                short cgId = BinaryPrimitives.ReadInt16BigEndian(data.AsSpan(position));
                int length = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(position + 2));
                byte[] body = data.AsSpan(position + 6, length).ToArray();
                position += 6 + length;
                if (!handlers.TryGetValue(cgId, out Action<Call> handle))
                {
                    Log(Name(cgId) + ": no handler, answered with nothing");
                    continue;
                }
                Call call = new Call(this, user, body, reply);
                handle(call);
                call.Reply(NetMessageType.GC_Aync_Request, new GC_Aync_Request_Msg { feedback = 1000 }.Write);
                Log(Name(cgId) + " -> " + string.Join(", ", call.Sent));
            }
            return reply.ToArray();
        }

        public static string Name(short id)
        {
            lock (names)
            {
                if (names.Count == 0)
                    foreach (FieldInfo f in typeof(NetMessageType).GetFields(BindingFlags.Public | BindingFlags.Static))
                        if (f.IsLiteral && f.FieldType == typeof(short)) names.TryAdd((short)f.GetValue(null), f.Name);
                return names.TryGetValue(id, out string name) ? name : id.ToString();
            }
        }
    }
}
