using UnityEngine;

/// <summary>
/// A route of a level. Its road points (the PathPointMark children, in order) give the positions;
/// a walker's place on it is the distance walked from the first point. A portal (portalIndex 0 or
/// more) carries walkers from road point portalIndex straight to the next one.
/// </summary>
public class PathMark : InstanceMark
{
    public bool isMapRoadPath;
    public int portalIndex = -1;
    public PortalType portalType;
    public float transferTime;
    public GameObject startEffect;
    public GameObject endEffect;
    public Transform pathLine;
    public float lineSpeed = 100f;

    [HideInInspector]
    public PathPointMark[] roadPoints;
    [HideInInspector]
    public PathEntranceMark entranceMark;
    [HideInInspector]
    public PathPolygonAreaMark polygonArea;
    [HideInInspector]
    public Vector3[] pathPointList;
    [HideInInspector]
    public float[] pathLengthList;
    [HideInInspector]
    public float pathLength;
    [HideInInspector]
    public Vector3 endPosVec3;
    [HideInInspector]
    public float endDistance;

    float startDistance;
    float lineDistance;

    void Awake()
    {
        InitData();
    }

    public void InitData()
    {
        roadPoints = GetComponentsInChildren<PathPointMark>();
        entranceMark = GetComponentInChildren<PathEntranceMark>();
        polygonArea = GetComponentInChildren<PathPolygonAreaMark>();

        pathPointList = new Vector3[roadPoints.Length];
        pathLengthList = new float[roadPoints.Length];
        pathLength = 0f;
        for (int i = 0; i < roadPoints.Length; i++)
        {
            pathPointList[i] = roadPoints[i].transform.position;
            if (i > 0)
            {
                pathLength += Vector3.Distance(pathPointList[i - 1], pathPointList[i]);
            }
            pathLengthList[i] = pathLength;
        }

        if (portalIndex >= 0)
        {
            startDistance = pathLengthList[portalIndex];
            endDistance = pathLengthList[portalIndex + 1];
            endPosVec3 = pathPointList[portalIndex + 1];
        }
    }

    /// <summary>
    /// The point the given distance along the path; past either end it is that end's point.
    /// </summary>
    public Vector3 InterpPathByDistance(float distance)
    {
        for (int i = 1; i < pathPointList.Length; i++)
        {
            if (distance <= pathLengthList[i])
            {
                return Vector3.MoveTowards(pathPointList[i - 1], pathPointList[i], Mathf.Max(0f, distance - pathLengthList[i - 1]));
            }
        }
        return pathPointList[pathPointList.Length - 1];
    }

    /// <summary>
    /// The distance along the path of the point nearest curPos on the stretch where pathDist lies;
    /// nextIndex is the road point that ends that stretch.
    /// </summary>
    public float GetMyPathDistance(float pathDist, Vector3 curPos, out int nextIndex)
    {
        nextIndex = pathPointList.Length - 1;
        for (int i = 1; i < pathPointList.Length; i++)
        {
            if (pathDist < pathLengthList[i])
            {
                nextIndex = i;
                break;
            }
        }
        return ProjectOnSegment(nextIndex, curPos, 0f);
    }

    /// <summary>
    /// The distance along the path, not behind curDistance, of the path's point nearest curPos.
    /// </summary>
    public float GetClosestPathPoint(Vector3 curPos, float curDistance)
    {
        float closest = pathLength;
        float minimum = float.MaxValue;
        for (int i = 1; i < pathPointList.Length; i++)
        {
            if (pathLengthList[i] < curDistance)
            {
                continue;
            }
            float distance = ProjectOnSegment(i, curPos, curDistance);
            float dist2 = (InterpPathByDistance(distance) - curPos).sqrMagnitude;
            if (dist2 < minimum)
            {
                minimum = dist2;
                closest = distance;
            }
        }
        return closest;
    }

    // Distance along the path of the point of the stretch ending at road point i nearest pos, at
    // least minDistance.
    float ProjectOnSegment(int i, Vector3 pos, float minDistance)
    {
        Vector3 start = pathPointList[i - 1];
        Vector3 direction = (pathPointList[i] - start).normalized;
        float distance = pathLengthList[i - 1] + Vector3.Dot(pos - start, direction);
        return Mathf.Clamp(distance, Mathf.Max(minDistance, pathLengthList[i - 1]), pathLengthList[i]);
    }

    /// <summary>
    /// Squared distance from pos to the point curDist along the path.
    /// </summary>
    public float GetDistance2ToPath(float curDist, Vector3 pos)
    {
        return (InterpPathByDistance(curDist) - pos).sqrMagnitude;
    }

    public bool IsInPortal(float distance)
    {
        return portalIndex >= 0 && distance >= startDistance && distance < endDistance;
    }

    public float GetPortalDistance()
    {
        return endDistance - startDistance;
    }

    public void ShowStartEffect()
    {
        Replay(startEffect);
    }

    public void ShowEndEffect()
    {
        Replay(endEffect);
    }

    static void Replay(GameObject effect)
    {
        if (effect != null)
        {
            effect.SetActive(false);
            effect.SetActive(true);
        }
    }

    /// <summary>
    /// Moves the path line along the path, from the first point to the last and again.
    /// </summary>
    public void UpdatePathLineShow(float time)
    {
        if (pathLine == null)
        {
            return;
        }
        lineDistance = (lineDistance + time * lineSpeed) % pathLength;
        pathLine.position = InterpPathByDistance(lineDistance);
    }
}
