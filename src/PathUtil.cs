using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The road of a chapter map: straight segments through its level marks in order.
/// pathLengthList[i] is the length of the road from the first mark to mark i.
/// </summary>
public class PathUtil
{
    public static List<float> pathLengthList = new List<float>();
    private static List<Vector3> pathPoints = new List<Vector3>();

    public static void InitPath(FbLevelItemMark[] marks)
    {
        pathPoints.Clear();
        pathLengthList.Clear();
        float length = 0f;
        for (int i = 0; i < marks.Length; i++)
        {
            Vector3 point = marks[i].transform.position;
            if (i > 0)
            {
                length += Vector3.Distance(pathPoints[i - 1], point);
            }
            pathPoints.Add(point);
            pathLengthList.Add(length);
        }
    }

    /// <summary>
    /// The point at the given distance from mark segment towards mark segment + 1.
    /// </summary>
    public static Vector3 GetPathPosition(int segment, float length)
    {
        return Vector3.MoveTowards(pathPoints[segment], pathPoints[segment + 1], length);
    }

    public static void DrawPathGizmos(Color color)
    {
        Gizmos.color = color;
        for (int i = 1; i < pathPoints.Count; i++)
        {
            Gizmos.DrawLine(pathPoints[i - 1], pathPoints[i]);
        }
    }
}
