using UnityEngine;

/// <summary>
/// Marks the full-screen UI background; touches on it and the guide bind to backgroundGo.
/// </summary>
public class UIScreenBackgroundMessage : MonoBehaviour
{
    public static GameObject backgroundGo;

    void Awake()
    {
        backgroundGo = gameObject;
    }
}
