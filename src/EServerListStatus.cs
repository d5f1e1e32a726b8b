/// <summary>
/// First field of the game server list reply (the codes of EGetGameserverListRes).
/// </summary>
public enum EServerListStatus
{
    CODE = 200,
    CLIENTBATCHINVALID = 201,
    ARGUMENTINVALID = 202,
    NOSERVERLIST = 203,
}
