/// <summary>
/// Routes sign-in data to SignInLogic. After each initial load or sign-in update, it re-runs the
/// red point check so that the check sees the new state.
/// </summary>
public class SignInGCHandler
{
	public SignInGCHandler()
	{
	}

	public static void GC_Show_SignIn(GC_Show_SignIn_Msg msg)
	{
		SignInLogic.OnSignInDataReceived(msg);
        RedPointManager.GetInstance().SignInCanSign();
	}

	public static void GC_SignIn(GC_SignIn_Msg msg)
	{
		SignInLogic.OnSingInDataUpdated(msg);
        RedPointManager.GetInstance().SignInCanSign();
	}
}
