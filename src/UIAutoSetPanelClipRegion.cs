using UnityEngine;

public class UIAutoSetPanelClipRegion : MonoBehaviour 
{
    void Start()
    {
        // Needs at least one UIRoot and a UIPanel on this object. Only the clip height changes.
        UIRoot root = UIRoot.list[0];

        UIPanel panel = GetComponent<UIPanel>();
        Vector4 region = panel.baseClipRegion;
        region.w = root.activeHeight;
        panel.baseClipRegion = region;
    }
}
