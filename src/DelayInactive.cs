using UnityEngine;

/// <summary>
/// Deactivates its object lifetime seconds after it is shown; with no lifetime it stays.
/// </summary>
public class DelayInactive : MonoBehaviour
{
    public float lifetime;

    void OnEnable()
    {
        CancelInvoke("Inactive");
        if (lifetime > 0f)
        {
            Invoke("Inactive", lifetime);
        }
    }

    void Inactive()
    {
        gameObject.SetActive(false);
    }
}
