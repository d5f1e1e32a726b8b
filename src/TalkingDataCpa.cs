/*
 * Static hooks for channel init, account registration, login and role creation; the static Java
 * bridge is built when the type initializes.
 */
using UnityEngine;

public class TalkingDataCpa 
{
    private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge("com.dratavo.fblx.TalkingDataCpa");

    public static void Init(string channelId) 
    {
    }

    public static void RegisterAccount(string account) 
    {
    }

    public static void LoginAccount(string account) 
    {
    }

    public static void CreateRole(string roleName) 
    {
    }
}
