using UnityEngine;

/// <summary>
/// Stacks the shown sections of an equipment or ornament detail from the top down, each as high as
/// its widgets, padding apart.
/// </summary>
public class UIEquipDetailGrid : MonoBehaviour
{
    public float padding = 10f;

    public void UpdateGrid()
    {
        float y = 0f;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(child);
            child.localPosition = new Vector3(child.localPosition.x, y - bounds.max.y, child.localPosition.z);
            y -= bounds.size.y + padding;
        }
    }
}
