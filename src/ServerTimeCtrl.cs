/*
 * Writes the server's current time as a 24-hour HH:mm:ss string to a label at start, every frame
 * and on application pause events.
 */
using UnityEngine;

public class ServerTimeCtrl : MonoBehaviour
{

    public UILabel lblServerTime;

    void Start()
    {
        SetUITime();
    }

    void Update()
    {
        SetUITime();
    }

    void OnApplicationPause()
    {
        SetUITime();
    }

    void SetUITime()
    {
        System.DateTime dt = SystemDataCenter.GetServerDateTime();

        lblServerTime.text = dt.ToString("HH:mm:ss");
    }
}
