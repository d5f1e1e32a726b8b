using UnityEngine;

/// <summary>
/// Plays the intro video and calls back when it ends. No video can play in this build, so it ends
/// at once.
/// </summary>
public class VideoPlayer : MonoBehaviour
{
    public static void PlayIntroVideo(CommonDefine.voidfunc onPlayEnd)
    {
        onPlayEnd();
    }
}
