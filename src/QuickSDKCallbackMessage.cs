using UnityEngine;

/// <summary>
/// Receiver of the QuickSDK's native callbacks on the Main object. No native SDK runs in this
/// build, so nothing calls it.
/// </summary>
public class QuickSDKCallbackMessage : MonoBehaviour
{
}
