/*
 * Static Juhe settings: the credentials, plus server script paths whose {n} placeholders
 * JuheCallbackMessage fills with string.Format.
 */
using UnityEngine;

public static class JuheConfig
{
    public static string appid = "1";
    public static string appKey = "1";

    public static string loginMethod = "loginAndroidRealMi.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
    public static string signMethod = "juHeAndroidSignature.py?appId={0}&gameCode={1}&safeMd5={2}";
    public static string notifyUrl = "chargeAndroidJuHe.py";
}
