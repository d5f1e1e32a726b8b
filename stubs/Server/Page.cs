// Stand-in for the game's servers: a text request to a script of the center or login server, and its query values.
using System.Collections.Specialized;

namespace ServerStandIn
{
    public class Page
    {
        public readonly StandIn Server;
        public readonly string Script;
        readonly NameValueCollection query;

        public Page(StandIn server, string script, NameValueCollection query)
        {
            Server = server;
            Script = script;
            this.query = query;
        }

        // A value of the query, or "" when it is missing.
        public string this[string name] => query[name] ?? string.Empty;
    }
}
