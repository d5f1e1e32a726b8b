/*
 * NPC marker whose isNice flag chooses its bundle; drawn as a white sphere.
 */
using UnityEngine;

public class FunctionNpcMark : InstanceMark
{
    public bool isNice;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawSphere(this.transform.position + new Vector3(0, 0, 0), 20f);
    }
}
