/*
 * Box marker with an empty Init that draws a 100-unit yellow wire cube gizmo.
 */
using UnityEngine;

public class BoxMark : InstanceMark
{
    public void Init(int id)
    {
    }


    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(this.transform.position, Vector3.one * 100);
    }
}
