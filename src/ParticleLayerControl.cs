using UnityEngine;

/// <summary>
/// Orders a UI particle effect after the widget it depends on, renderQueue steps later. Nothing is
/// drawn in this build, so it only holds the two settings.
/// </summary>
public class ParticleLayerControl : MonoBehaviour
{
    public UIWidget dependRenderObj;
    public int renderQueue = 1;
}
