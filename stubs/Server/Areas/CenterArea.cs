// Stand-in for the game's servers: the center server (the hosts of the login, resource and statistics servers, the
// game server list), the resource server's version list, the notice and client settings, and the statistics scripts.
using System;

namespace ServerStandIn
{
    public class CenterArea : Area
    {
        public const int ServerId = 1;
        // The newest app the center server offers: the one the player runs (its Main.BundleVersion), so no update.
        public const string AppVersion = "2.5.0";
        readonly DateTime started = StandIn.Now.LocalDateTime;

        public override void Register(StandIn server)
        {
            // 100;login server;resource host;statistics server;resource branch (the branch of the client's batch);
            // newest app version;0;its package's address;its size.
            server.Page("serverInfo.py", page => "100;" + server.Address + "login/;" + StandIn.Host + ":" + server.Port + ";" + server.Address + "stat;"
                + page["clientBatch"] + ";" + AppVersion + ";0;" + server.Address + "app;0");
            // EServerListStatus.CODE; id,name,ip,port,tag (LoginManager.imageTag),working (LoginManager.imageStatus).
            server.Page("clientGameServerData.py", page => (int)EServerListStatus.CODE + ";" + ServerId + ",Local " + server.Port + "," + StandIn.Host + "," + server.Port + ",1,1");
            // The resource server holds no files newer than the client's: the list of a branch names the branch alone.
            server.Page("md5InfoFile_*", page => "<" + page.Script.Substring("md5InfoFile_".Length).Replace(".txt", "") + ">\n");
            // The resources the battle fields need beyond the package: none.
            server.Page("downloadres.txt", page => string.Empty);
            // title&text&sort index&NoticeType
            server.Page("clientNotice.py", page => "Local server&This game server runs on " + server.Address + " since " + started.ToString("yyyy-MM-dd HH:mm") + ".&1&" + (int)NoticeType.NEW);
            server.Page("clientConfig.py", page => (int)EmClientSettingInfoReturnCode.CLIENTCONFIG_SUCC + "|" + server.Address + "qq|" + server.Address + "bbs|" + server.Address + "bug");
            server.Page("activeIDFA.py", page => string.Empty);
            server.Page("flowUser.py", page => string.Empty);
            server.Page("clientTimeout.py", page => string.Empty);
            server.Page("exceptionInfo.py", page =>
            {
                StandIn.Log("client reports: " + Uri.UnescapeDataString(page["exceptionInfo"]));
                return string.Empty;
            });
        }
    }
}
