/// <summary>
/// Result codes for the game server list request, valued 200 to 203; 200 is OK.
/// </summary>
public enum EGetGameserverListRes
{
	CLIENT_GAME_SERVE_OK = 200,
	CLIENT_GAME_SERVE_CLIENTBATCH_INVALID = 201,
	CLIENT_GAME_SERVE_PARAM_INVALID = 202,
	CLIENT_GAME_SERVE_NULLLIST = 203
}
