using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An area on the ground (x/z plane) whose corners are the child transforms, in order.
/// vec3PointList repeats the first corner at its end, so edge i runs from point i to point i + 1.
/// </summary>
public class PathPolygonAreaMark : MonoBehaviour
{
    public EmPolygonAreaType areaType;
    [HideInInspector]
    public Vector3[] vec3PointList;

    void Awake()
    {
        int count = transform.childCount;
        vec3PointList = new Vector3[count + 1];
        for (int i = 0; i < count; i++)
        {
            vec3PointList[i] = transform.GetChild(i).position;
        }
        vec3PointList[count] = vec3PointList[0];
    }

    /// <summary>
    /// Counts the edges a horizontal line from the point crosses on one side: odd means inside.
    /// </summary>
    public bool IsPointInside(Vector3 point)
    {
        bool inside = false;
        for (int i = 0; i < vec3PointList.Length - 1; i++)
        {
            Vector3 a = vec3PointList[i];
            Vector3 b = vec3PointList[i + 1];
            if ((a.z > point.z) != (b.z > point.z)
                && point.x < a.x + (point.z - a.z) * (b.x - a.x) / (b.z - a.z))
            {
                inside = !inside;
            }
        }
        return inside;
    }

    /// <summary>
    /// Returns how many edges the segment crosses; their indices go to outCrossedEdges (emptied
    /// first) when it is given.
    /// </summary>
    public int SegmentCross(Vector3 begin, Vector3 end, List<int> outCrossedEdges)
    {
        if (outCrossedEdges != null)
        {
            outCrossedEdges.Clear();
        }
        int count = 0;
        for (int i = 0; i < vec3PointList.Length - 1; i++)
        {
            if (intersect3(begin, end, vec3PointList[i], vec3PointList[i + 1]))
            {
                count++;
                if (outCrossedEdges != null)
                {
                    outCrossedEdges.Add(i);
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Whether segments ab and cd cross on the x/z plane; touching at an end does not count.
    /// </summary>
    public static bool intersect3(Vector3 a, Vector3 b, Vector3 c, Vector3 d)
    {
        return Side(a, b, c) * Side(a, b, d) < 0f && Side(c, d, a) * Side(c, d, b) < 0f;
    }

    static float Side(Vector3 from, Vector3 to, Vector3 p)
    {
        return (to.x - from.x) * (p.z - from.z) - (to.z - from.z) * (p.x - from.x);
    }
}
