/*
 * Marks the background. While it is alive it registers itself as the single static instance, and
 * it draws a translucent blue gizmo slab in the editor when the static flag is set.
 */
using UnityEngine;

public class BackgroundMark : InstanceMark
{
    private static BackgroundMark instance;
    public static bool isVirsualPanelEnalbe = false;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public static BackgroundMark GetInstance()
    {
        return instance;
    }

    void OnDrawGizmos()
    {
        if (isVirsualPanelEnalbe)
        {
            Gizmos.color = new Color(0, 0, 0.6f, 0.3f);
            // The slab measures 3000 by 3000 on X and Z, is 0.1 thick and is centred on the world
            // origin.
            Gizmos.DrawCube(Vector3.zero, new Vector3(10000 * 3f / 10f, 0.1f, 10000 * 3f / 10f));
        }
    }
}
