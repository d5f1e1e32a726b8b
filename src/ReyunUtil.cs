/// <summary>
/// Reyun analytics: the game reports start-up, accounts, roles and payments. The analytics SDK is
/// not part of this build, so the reports go nowhere.
/// </summary>
public class ReyunUtil
{
    public static void Init(string regionId)
    {
    }

    public static void RegisterAccount(string account)
    {
    }

    public static void LoginAccount(string account)
    {
    }

    public static void CreateRole()
    {
    }

    public static void StartPayment(string orderId, float amount)
    {
    }

    public static void ExitSDK()
    {
    }
}
