/// <summary>
/// SignInInfo.status, numbered as EmSignInStatus (Can 0, Done 1).
/// </summary>
public enum EmSigInStatus
{
    UnSignedIn = 0,
    SignedIn = 1,
}
