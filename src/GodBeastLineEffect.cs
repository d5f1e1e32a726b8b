/*
 * Moves effectTrans through the movePointArray points in local space at moveSpeed units per second
 * and jumps back to the first point after the last, so the path loops. Start places it on point 0
 * and aims it at point 1, then Update steps it and turns it at each point. The array needs at
 * least two points.
 */
using UnityEngine;

public class GodBeastLineEffect : MonoBehaviour
{
    public Transform[] movePointArray;
    public float moveSpeed;

    public Transform effectTrans;

    /// <summary>
    /// Index of the point the current segment starts from; the target is always curPoint + 1.
    /// </summary>
    private int curPoint;
    private Vector3 direction;
    void Start()
    {
        effectTrans.localPosition = movePointArray[0].localPosition;
        direction = movePointArray[1].localPosition - effectTrans.localPosition;
        direction.Normalize();
    }

    void Update()
    {
        // The step time is capped at 0.04 s, so below 25 frames per second the effect slows rather
        // than jumps; moveSpeed 5 moves at most 0.2 units per frame.
        float deltaTime = 0.04f;
        if (Time.deltaTime < 0.04f)
            deltaTime = Time.deltaTime;
        Vector3 endPos = movePointArray[curPoint + 1].localPosition;
        Vector3 curLength = endPos - effectTrans.localPosition;
        Vector3 posOffset = direction*deltaTime*moveSpeed;
        // Squared lengths are compared to avoid square roots; a step that would reach or pass the
        // target snaps onto it, and the leftover distance is dropped.
        if (posOffset.sqrMagnitude < curLength.sqrMagnitude)
        {
            effectTrans.localPosition += posOffset;
        }
        else
        {
            effectTrans.localPosition = endPos;
            curPoint++;
            // Reaching the last point teleports back to point 0, so there is no segment from the
            // last point back to the first.
            if (curPoint >= movePointArray.Length - 1)
            {
                effectTrans.localPosition = movePointArray[0].localPosition;
                curPoint = 0;
            }
            direction = movePointArray[curPoint + 1].localPosition - effectTrans.localPosition;
            direction.Normalize();
        }
    }

    /// <summary>
    /// 在编辑器中绘制移动路径的Gizmo，调试用。
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        for (int i = 0; i < movePointArray.Length - 1; i++)
        {
            Gizmos.DrawLine(movePointArray[i].position, movePointArray[i + 1].position);
        }
    }
}
