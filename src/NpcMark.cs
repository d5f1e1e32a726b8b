/*
 * NPC actor marker that stores a path id and is drawn as a white sphere.
 */
using UnityEngine;

public class NpcMark : ActorMark
{
    public int pathID;


    void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawSphere(this.transform.position + new Vector3(0, 0, 0), 20f);
    }
}
