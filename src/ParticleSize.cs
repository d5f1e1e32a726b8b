using UnityEngine;

/// <summary>
/// Scales an effect, and so its particle systems, to a size relative to its own scale.
/// </summary>
public class ParticleSize : MonoBehaviour
{
    private Vector3 baseScale;

    void Awake()
    {
        baseScale = transform.localScale;
    }

    // init takes the present scale as the one that sizes are relative to.
    public void Resize(float size, bool init)
    {
        if (init)
        {
            baseScale = transform.localScale;
        }
        transform.localScale = baseScale * size;
    }
}
