/// <summary>
/// Result codes for the server info list request, valued 100 to 102; 100 is OK.
/// </summary>
public enum EGetServerInfoListRes
{
	CLIENT_PUB_SERVE_OK = 100,
	CLIENT_PUB_SERVE_PARAM_INVALID = 101,
    CLIENT_PUB_SERVE_CLIENTBATCH_INVALID = 102

}
