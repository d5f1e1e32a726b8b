// Stand-in for the game's servers: starts them on 127.0.0.1 at the port of the packaged setting file's
// centerServerAddress (or --port N) and runs until stopped (Ctrl-C, or a kill).
// --new-guide: new roles start the beginners' guide (the tutorial battle) instead of having it done.
// --clock HH:MM: the servers' clock starts at that time of day (today), and runs on from there.
using System;
using System.Threading;

namespace ServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = StandIn.SettingPort();
            int at = Array.IndexOf(args, "--port");
            if (at >= 0 && (at + 1 >= args.Length || !int.TryParse(args[at + 1], out port)))
            {
                Console.Error.WriteLine("usage: Server [--port N] [--new-guide] [--clock HH:MM]");
                return 1;
            }
            at = Array.IndexOf(args, "--clock");
            if (at >= 0)
            {
                if (at + 1 >= args.Length || !TimeSpan.TryParse(args[at + 1], out TimeSpan clock))
                {
                    Console.Error.WriteLine("usage: Server [--port N] [--new-guide] [--clock HH:MM]");
                    return 1;
                }
                StandIn.Shift = DateTime.Today + clock - DateTime.Now;
            }
            using StandIn server = new StandIn(port, Array.IndexOf(args, "--new-guide") < 0);
            server.Start();
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            return 0;
        }
    }
}
