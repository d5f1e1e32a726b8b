// Stand-in for NGUI's UIRoot: the UI's virtual screen (its height in UI units) and its scale into world space.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();

    public int manualWidth = 1280;
    public int manualHeight = 720;

    public int activeHeight => manualHeight;

    void OnEnable() => list.Add(this);
    void OnDisable() => list.Remove(this);

    void Start()
    {
        float size = 2f / activeHeight;
        transform.localScale = new Vector3(size, size, size);
    }
}
