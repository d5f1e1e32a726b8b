/*
 * Tracks one unit's progress along a PathMark, using the distance it has travelled. SetPath loads
 * the PathMark by id, falling back to the first one, and places the unit at the start or near a
 * given distance. Each MoveOnPath call advances myDistance by a clamped step and moves myPosition
 * toward nextPosition. nextPosition is a path point kept slightly ahead of the unit.
 * MoveToEndPortal walks straight to the end position and then snaps onto endDistance, setting
 * isPortalPassed. SetPath must run before the other methods, because they all read myPathMark.
 */
using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class Pathfinding
{
    //let a pann can move more smothly by waiting for a while
    public const float MAX_STEP_DELTATIME = 0.2f;

    //my path
    public int pathFindingId = -1;
    public PathMark myPathMark;
    /// <summary>
    /// Holds 1 / pathLength, so a distance can be normalized by multiplying; for example, a length
    /// of 40 gives 0.025.
    /// </summary>
    public float reciprocalPathLength;
    public float pathLength;

    //current position
    public float myDistance;
    public Vector3 myPosition;

    //current target
    public float nextDistance;
    public Vector3 nextPosition;

    //distance to the target
    public float myPosToNextPosDistance;

    //the is in end portal
    public bool isPortalPassed = false;

    public void SetPath(int pathId, float pathDist, Vector3 curPos)
    {
        isPortalPassed = false;

        // The PathMark and lengths are reloaded only when the id changes, so calling again with
        // the same id reuses them.
        if (pathFindingId != pathId)
        {
            myPathMark = PathfindingCenter.GetEnemyPathData(pathId);
            if (myPathMark == null)
            {
                Debug.LogError(string.Format("Path Id = {0} is not exited", pathId));
                // pathFindingId takes the fallback's id. A later call with the same missing id
                // therefore looks it up and logs again.
                myPathMark = PathfindingCenter.pathMarks[0];
            }
            pathLength = myPathMark.pathLength;
            reciprocalPathLength = 1.0f / pathLength;
            pathFindingId = myPathMark.id;
        }

        // An exact 0 means the start: the unit is placed on the first road point and aims at
        // distance 1.
        if (pathDist == 0.0f)
        {
            myPosition = myPathMark.roadPoints[0].transform.position;
            myDistance = pathDist;
            nextDistance = 1.0f;
            nextPosition = myPathMark.InterpPathByDistance(nextDistance);
        }
        else
        {
            GetMyPath(pathDist, curPos);
        }
    }

    //get my path (obtain my position, and the first position)
    public void GetMyPath(float pathDist, Vector3 curPos)
    {
        int nextIndex;
        // nextIndex selects matching entries from two parallel arrays: pathPointList for the
        // position and pathLengthList for its distance.
        myDistance = myPathMark.GetMyPathDistance(pathDist, curPos, out nextIndex);
        myPosition = curPos;
        nextPosition = myPathMark.pathPointList[nextIndex];
        nextDistance = myPathMark.pathLengthList[nextIndex];
    }

    public void BackToPath(Vector3 curPos, float curDistance)
    {
        nextDistance = myPathMark.GetClosestPathPoint(curPos, curDistance);
        nextPosition = myPathMark.InterpPathByDistance(nextDistance);
        // Puts the unit behind the chosen point by the straight-line gap; for example, a point at
        // distance 12 that is 3 units away gives 9.
        myDistance = nextDistance - (curPos - nextPosition).magnitude;
        myPosition = curPos;
    }

    public void MoveOnPath(float speed)
    {
        float deltaTime = Time.deltaTime;
        // Caps a long frame at 0.2 s, so after a 0.5 s hitch the unit moves as if only 0.2 s had
        // passed.
        if (deltaTime > MAX_STEP_DELTATIME)
        {
            deltaTime = MAX_STEP_DELTATIME;
        }

        deltaTime *= speed;

        myDistance += deltaTime;
        // MoveTowards never overshoots nextPosition, but myDistance still grows by the full step.
        myPosition = Vector3.MoveTowards(myPosition, nextPosition, deltaTime);

        // When the target is less than one step ahead, it is moved two steps past the current
        // distance. For example, at distance 10 with a 0.5 step and the target at 10.3, the new
        // target is 11.
        if (nextDistance - myDistance < deltaTime)
        {
            nextDistance = myDistance + deltaTime + deltaTime;
            nextPosition = PointOnPath(nextDistance);
        }
    }

    public bool MoveToEndPortal(float speed = 0)
    {
        // With the default speed of 0, the unit skips walking and snaps to the end immediately.
        if (speed != 0)
        {
            float deltaTime = Time.deltaTime;
            if (deltaTime > MAX_STEP_DELTATIME)
            {
                deltaTime = MAX_STEP_DELTATIME;
            }

            deltaTime *= speed;

            Vector3 remainingVec3 = myPathMark.endPosVec3 - myPosition;
            float remainingDist = remainingVec3.magnitude;
            // While the step is shorter than the remaining gap, the unit moves in a straight line
            // toward endPosVec3 and reports that it has not arrived.
            if (deltaTime < remainingDist)
            {
                myPosition += remainingVec3.normalized * deltaTime;
                return false;
            }
        }

        myPathMark.ShowEndEffect();
        myDistance = myPathMark.endDistance;
        myPosition = myPathMark.InterpPathByDistance(myDistance);
        // The target is set 1 past endDistance so that later MoveOnPath calls still have a point
        // to steer toward.
        nextDistance = myDistance + 1.0f;
        nextPosition = myPathMark.InterpPathByDistance(nextDistance);
        isPortalPassed = true;
        return true;
    }

    public Vector3 PointOnPath(float passedDistance)
    {
        return myPathMark.InterpPathByDistance(passedDistance);
    }

    //find path to target position
    //parameter:1.start position 2.target position 3.path points found (output)
    public EmPathfindingError FindPathToTargetPosition(Vector3 startPos, Vector3 targetPos, List<Vector3> outPath)
    {
        return PathfindingCenter.CalculatePath(startPos, targetPos, outPath);
    }

    //check unit
    public bool IsPointInPathArea(Vector3 point)
    {
        return myPathMark.polygonArea.IsPointInside(point);
    }

    //judge whether on portal
    public bool IsInPortal()
    {
        // After the end portal has been passed, this stays false until SetPath resets the flag.
        if (isPortalPassed)
        {
            return false;
        }
        else
        {
            return myPathMark.IsInPortal(myDistance);
        }
    }

    public void GetPathPointByIndex(int index, ref Vector3 posVec3, ref float posDist)
    {
        // Only interior indices are accepted: index 0 and the last index also fail. On failure,
        // posDist is set to -1 and posVec3 is left unchanged.
        if (index > 0 && index < myPathMark.pathPointList.Length - 1)
        {
            posVec3 = myPathMark.pathPointList[index];
            posDist = myPathMark.pathLengthList[index];
        }
        else
        {
            posDist = -1.0f;
        }
    }
}
