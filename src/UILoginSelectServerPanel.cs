/*
 * Plain data holders for the login server list: GameServerVO describes one server,
 * GameServerEverLogedVO pairs a server with a level, head icon and name, and GameServerArea groups
 * servers and such entries under an area ID.
 */
using System.Collections.Generic;

public class GameServerVO
{
    public int serverID;
    public string serverName;
    public string url;
    public string port;
    public int serverState;
    public int serverWorking;
    public int showServerID;
}

public class GameServerEverLogedVO
{
    public GameServerVO serverVOInfo;
    public int level;
    public int headIcon;
    public string name;
}

public class GameServerArea
{
    public List<GameServerVO> gameServers;
    public List<GameServerEverLogedVO> gameServersEverLogined;
    public int areaID;

    /// <summary>
    /// Both constructors create empty lists, so neither list starts null; this one leaves areaID at
    /// 0.
    /// </summary>
    public GameServerArea()
    {
        gameServers = new List<GameServerVO>();
        gameServersEverLogined = new List<GameServerEverLogedVO>();
    }

    public GameServerArea(int id)
    {
        areaID = id;
        gameServers = new List<GameServerVO>();
        gameServersEverLogined = new List<GameServerEverLogedVO>();
    }
}
