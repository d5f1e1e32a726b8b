/// <summary>
/// Key material from GC_Key, for bodies sent and received while NetService.NET_MESSAGE_ENCODE is
/// on. The server stand-in answers encode = 0 and never asks for an encoded body, so Encode and
/// Decode hand the bytes on unchanged.
/// </summary>
public class DataHelper
{
    public static long b1;
    public static long pq;
    public static long e;
    public static long d;
    public static byte[] keyData;

    public static void Init(long b1, long pq, long e, long d, byte[] optionalData)
    {
        DataHelper.b1 = b1;
        DataHelper.pq = pq;
        DataHelper.e = e;
        DataHelper.d = d;
        keyData = optionalData;
    }

    public static byte[] Encode(byte[] data)
    {
        return data;
    }

    public static byte[] Decode(byte[] data)
    {
        return data;
    }
}
