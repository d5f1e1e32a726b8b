using UnityEngine;

/// <summary>
/// Turns the hero model about its vertical axis as the finger drags across this object.
/// </summary>
public class HeroModelRotate : MonoBehaviour
{
    public Transform model;
    public float degreesPerPixel = 0.5f;

    void OnDrag(Vector2 delta)
    {
        model.Rotate(0f, -delta.x * degreesPerPixel, 0f);
    }
}
