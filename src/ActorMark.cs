/*
 * Actor marker that stores a rotation angle for placed actors.
 */
using UnityEngine;

public class ActorMark : InstanceMark
{
    public float rotateAngle = 0f;
}
