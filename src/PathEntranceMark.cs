/*
 * Path entrance marker with an empty Init, drawn as a white sphere with radius 30.
 */
using UnityEngine;

public class PathEntranceMark : InstanceMark {

    public void Init(int id)
    {
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawSphere(this.transform.position, 30);
    }
}
