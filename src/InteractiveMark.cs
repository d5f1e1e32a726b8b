/*
 * Interactive scene-object marker with an empty Init, drawn as a white sphere gizmo.
 */
using UnityEngine;

public class InteractiveMark : InstanceMark
{
    public void Init(int id)
    {
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawSphere(this.transform.position + new Vector3(0, 0, 0), 20f);
    }
}
