/*
 * Asks the Android Java class MinoLorGameSdk for a service id string through a static call, and
 * releases the class handle afterwards.
 */
using UnityEngine;

public class MinoLorGameSdk
{
    private const string SDK_JAVA_CLASS = "MinoLorGameSdk";

    public static string getServiceId()
    {
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return androidJavaClass.CallStatic<string>("getServiceId", new object[0]);
        }
    }
}
