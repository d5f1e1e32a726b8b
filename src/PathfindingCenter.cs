/*
 * Holds the scene's path marks and polygon areas in static state and answers two kinds of
 * question: routes across the ground, and standing spots for enemies around a hero. Awake sets the
 * singleton and fills the static lists from child components through Init, and OnDestroy empties
 * them, so the queries work only while an instance is alive. CalculatePath checks the target
 * against the road, moveable and inaccessible polygons. It then returns either a straight segment
 * or a detour built from the polygon edges the segment crosses. EnemyPositioning turns an actor
 * into an angular span around the hero and tries basic, inserted and then random placement.
 * IsPosAvailable checks each candidate against the road polygon before it is added to the caller's
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PathfindingCenter : MonoBehaviour
{
    /// <summary>
    /// Fraction of the two neighbours' combined angular widths that must stay free, beyond the new
    /// actor's own width, before a gap is used; with neighbours 20 and 30 degrees wide the spare
    /// angle must be at least 24.5.
    /// </summary>
    public const float INSERT_POSITIONING_RESERVE = 0.49f;
    /// <summary>
    /// Width in degrees of the search window centred on the actor's own bearing; EnemyPositioning
    /// builds it as polarPos plus and minus 90, with x the upper and y the lower bound.
    /// </summary>
    public const float POSITIONING_RANGE = 180f;
    public static PathfindingCenter instance;
    /// <summary>
    /// Filled by Init and set to null by Clear; the loops that read it without a null check assume
    /// Init has run.
    /// </summary>
    public static PathMark[] pathMarks = null;
    /// <summary>
    /// Init appends to these lists and Clear empties them, so calling Init twice without Clear
    /// registers each area twice; the path queries consult only index 0 of the road and moveable
    /// lists.
    /// </summary>
    public static List<PathPolygonAreaMark> roadArea = new List<PathPolygonAreaMark>();
    public static List<PathPolygonAreaMark> moveableArea = new List<PathPolygonAreaMark>();
    public static List<PathPolygonAreaMark> inaccessibleArea = new List<PathPolygonAreaMark>();
    /// <summary>
    /// Scratch buffer reused by FindPathViaCrossedEdges for the polygon vertices between the two
    /// crossed edges; each call overwrites it.
    /// </summary>
    public static List<Vector3> capturedEdges = new List<Vector3>();
    /// <summary>
    /// Shared output buffer for SegmentCross; FindPathViaCrossedEdges reads its first two entries
    /// as vertex indices, so two path calculations cannot share it at the same time.
    /// </summary>
    static List<int> crossedEdges = new List<int>();
    /// <summary>
    /// Reset at the start of each EnemyPositioning call and incremented by every IsPosAvailable
    /// check.
    /// </summary>
    public static int tryedPosCount = 0;     // 尝试过的站位数量
    public static string userName = string.Empty;

    void Awake()
    {
        // The instance must be set before Init, which reads child components through it.
        instance = this;
        Init();
        // The positioning code relies on FastMath's facos, fasin, fcos and fsin, which are
        // prepared here.
        FastMath.Init();
    }

    void OnDestroy()
    {
        // Emptying the static lists lets the next Awake start from empty lists instead of
        // appending to stale areas.
        Clear();
        instance = null;
    }
    //初始化
    public static void Init()
    {
        pathMarks = instance.GetComponentsInChildren<PathMark>();
        foreach (PathMark pm in pathMarks)
        {
            pm.InitData();
        }

        PathPolygonAreaMark[] polygonPark = instance.GetComponentsInChildren<PathPolygonAreaMark>();
        foreach (PathPolygonAreaMark pm in polygonPark)
        {
            // Areas of any other type are ignored; the order of the child components decides which
            // area ends up at index 0.
            switch (pm.areaType)
            {
                case EmPolygonAreaType.road: roadArea.Add(pm); break;
                case EmPolygonAreaType.moveable: moveableArea.Add(pm); break;
                case EmPolygonAreaType.inaccessible: inaccessibleArea.Add(pm); break;
            }
        }
    }

    public static void Clear()
    {
        pathMarks = null;
        roadArea.Clear();
        moveableArea.Clear();
        inaccessibleArea.Clear();
    }

    //获取出生点
    public static PathEntranceMark GetEntrance(int pathID)
    {
        // Returns null before Init or after Clear, and when no mark has the id; the first mark
        // with a matching id wins.
        if (pathMarks == null)
            return null;
        foreach (PathMark pm in pathMarks)
        {
            if (pm.id == pathID)
            {
                // The entrance is turned to face along the first road segment, from point 0 to
                // point 1; with fewer than two points its rotation is left as it is.
                if (pm.roadPoints.Length > 1)
                    pm.entranceMark.transform.rotation = Quaternion.LookRotation(pm.roadPoints[1].transform.position - pm.roadPoints[0].transform.position);
                return pm.entranceMark;
            }
        }
        return null;
    }

    //刷新路线显示
    public static void UpdateShowPathLine()
    {
        if (instance == null)
            return;

        // Frame time is capped, so after a 0.1 s hitch each line advances as if only 0.04 s had
        // passed.
        float time = Time.deltaTime;
        if (time > 0.04f)
            time = 0.04f;

        for (int index = 0; index < pathMarks.Length; ++index)
            pathMarks[index].UpdatePathLineShow(time);
    }

    //获取敌军行进道路数据
    public static PathMark GetEnemyPathData(int id)
    {
        if (instance == null)
            return null;
        for (int index = 0; index < pathMarks.Length; ++index)
        {
            PathMark pm = pathMarks[index];
            // A matching id on a mark with isMapRoadPath set does not stop the loop; the search
            // goes on and ends with null if no enemy path has that id.
            if (pm.id == id)
            {
                if (pm.isMapRoadPath == false)
                    return pm;
            }
        }
        return null;
    }

    //获取出生点
    public static Vector3 GetPathHeadPosition(int pathID)
    {
        return Vector3.zero;
    }

    //返回距离当前点最近的行进道路
    public static int GetClosestPathId(float curDist, Vector3 pos)
    {
        // With no marks the result stays 0; on equal distances the earlier mark wins because the
        // comparison is strict.
        float minimum = float.MaxValue;
        int minID = 0;
        foreach (PathMark pm in PathfindingCenter.pathMarks)
        {
            float dist = pm.GetDistance2ToPath(curDist, pos);
            if (minimum > dist)
            {
                minimum = dist;
                minID = pm.id;
            }
        }
        return minID;
    }

    //计算寻路线路
    public static EmPathfindingError CalculatePath(Vector3 startPos, Vector3 targetPos, List<Vector3> outPath)
    {
        //先计算有效性
        if (roadArea[0].IsPointInside(targetPos) == false)
        {
            TDDebug.LogPath("CalculatePath: target(" + targetPos + ") is not in road area.", DebugLevel.Warning);
            return EmPathfindingError.failed_outOfRoad;
        }
        // The return value picks the case: 1 fails as inaccessible, above 2 fails as unsupported,
        // 0 continues as a straight segment, and 2 routes along the first moveable polygon using
        // the two indices left in crossedEdges.
        int retval = moveableArea[0].SegmentCross(startPos, targetPos, crossedEdges);
        if (retval == 1)
        {
            TDDebug.LogPath("CalculatePath: target(" + targetPos + ") is out of road.", DebugLevel.Warning);
            return EmPathfindingError.failed_inaccessible;
        }
        else if (retval > 2)
        {
            TDDebug.LogPath("CalculatePath: target(" + targetPos + ") is too far away.", DebugLevel.Warning);
            return EmPathfindingError.failed_unsupported;
        }
        //限制目标位置
        if(IsPointInInaccessibleArea(targetPos))
        {
            TDDebug.LogPath("CalculatePath: target(" + targetPos + ") is in inaccessible area.", DebugLevel.Warning);
            return EmPathfindingError.failed_inaccessible;
        }
        //判断是否穿过禁区
        if (retval == 0)
        {
            // Forbidden zones are only checked when the segment stays inside the moveable polygon;
            // the first inaccessible polygon crossed is detoured around, otherwise the route is
            // just the two endpoints.
            PathPolygonAreaMark inaccessiblePath = CrossInaccessibleArea(startPos, targetPos, crossedEdges);
            if (inaccessiblePath != null)
                FindPathViaCrossedEdges(startPos, targetPos, crossedEdges, inaccessiblePath, outPath);
            else
            {
                if (outPath.Count > 0)
                    outPath.Clear();
                outPath.Add(startPos);
                outPath.Add(targetPos);
            }
        }
        else
            FindPathViaCrossedEdges(startPos, targetPos, crossedEdges, moveableArea[0], outPath);

        // The per-point string is only built at Debug level or above, which keeps the
        // concatenation out of normal runs.
        if ((int)TDDebug.instance.debugPath >= (int)DebugLevel.Debug)
        {
            string log = "CalculatePath: from "+ startPos + " to " + targetPos + ", outPath("+ outPath.Count + ")=";
            for (int nIndex = 0; nIndex < outPath.Count; nIndex++)
            {
                log += outPath[nIndex];
            }
            TDDebug.LogPath(log, DebugLevel.Info);
        }
        return EmPathfindingError.success;
    }


    //根据断开的边，计算路线
    static void FindPathViaCrossedEdges(Vector3 startPos, Vector3 targetPos, List<int> inCrossedEdges, PathPolygonAreaMark PolygonArea, List<Vector3> outPath)
    {
        // inCrossedEdges must hold at least two indices into PolygonArea.vec3PointList; after they
        // are ordered, the shorter way round the polygon between the two crossed edges is chosen.
        int mini = inCrossedEdges[0];
        int maxi = inCrossedEdges[1];
        bool bSwitch = false;
        bool bReverse = false;
        Vector3[] arrayVertices = PolygonArea.vec3PointList;
        if (mini > maxi)
        {
            // Swaps by addition and subtraction: mini 7 and maxi 3 become 10, then maxi 7, then
            // mini 3.
            mini += maxi; maxi = mini - maxi; mini -= maxi;
        }
        // Example with 10 points, mini 2 and maxi 5: 3 is compared with 10 - 1 - 5 + 2 = 6, so the
        // forward span from 2 to 5 is taken.
        bSwitch = (maxi - mini < arrayVertices.Length - 1 - maxi + mini);

        //截取线段
        capturedEdges.Clear();
        if (bSwitch)
        {
            for (int i = mini; i <= maxi; i++)
                capturedEdges.Add(arrayVertices[i]);
            // Adding maxi + 1 includes the far end of the edge that starts at maxi.
            capturedEdges.Add(arrayVertices[maxi + 1]);
        }
        else
        {
            for (int i = maxi; i < arrayVertices.Length; i++)
                capturedEdges.Add(arrayVertices[i]);
            // The wrapped branch resumes at index 1, not 0, and closes with mini + 1, the far end
            // of the edge that starts at mini.
            for (int i = 1; i <= mini; i++)
                capturedEdges.Add(arrayVertices[i]);
            capturedEdges.Add(arrayVertices[mini + 1]);
        }
        //判断方向
        bReverse = Vector3.Dot(capturedEdges[capturedEdges.Count-1] - capturedEdges[0], targetPos - startPos) < 0;
        // When the captured chain runs against the direction of travel (negative dot product), the
        // endpoints are swapped so that trimming always walks the chain from its first vertex; the
        // output is turned back afterwards.
        if (bReverse)
        {
            Vector3 temp = startPos;
            startPos = targetPos;
            targetPos = temp;
        }
        //左侧
        int lefti = 1;
        int righti = capturedEdges.Count - 2;
        // Left trim: lefti advances while intersect3 finds no hit between the line from start to
        // vertex i and every earlier chain edge; the first hit stops the scan.
        for (int i = 2; i < capturedEdges.Count - 1; i++)
        {
            var bCross = false;
            for (int j = 0; j < i - 1; j++)
            {
                if (PathPolygonAreaMark.intersect3(startPos, capturedEdges[i], capturedEdges[j], capturedEdges[j + 1]))
                {
                    bCross = true;
                    break;
                }
            }
            if (bCross)
                break;
            lefti = i;
        }
        //反方向
        for (int i = capturedEdges.Count - 2; i > 0; i--)
        {
            var bCross = false;
            for (int j = i + 1; j < capturedEdges.Count - 1; j++)
            {
                if (PathPolygonAreaMark.intersect3(targetPos, capturedEdges[i], capturedEdges[j], capturedEdges[j + 1]))
                {
                    bCross = true;
                    break;
                }
            }
            if (bCross)
                break;
            righti = i;
        }
        //生成新路线
        outPath.Clear();
        // In the reversed case the kept vertices are emitted backwards between the restored
        // endpoints, so outPath always runs from the caller's start to the caller's target.
        if (bReverse)
        {
            outPath.Add(targetPos);
            for (int i = righti; i >= lefti; i--)
                outPath.Add(capturedEdges[i]);
            outPath.Add(startPos);
        }
        else
        {
            outPath.Add(startPos);
            for (int i = lefti; i <= righti; i++)
                outPath.Add(capturedEdges[i]);
            outPath.Add(targetPos);
        }
    }


     //是否跨越不可通过区域,输出的是穿过的边
    static PathPolygonAreaMark CrossInaccessibleArea(Vector3 startPos, Vector3 targetPos, List<int> outCrossedEdges)
    {
        // Returns the first inaccessible polygon, in list order, with a positive crossing result;
        // the edge data that call wrote into outCrossedEdges is what the caller then routes
        // around.
        foreach (PathPolygonAreaMark inaccessiblePath in inaccessibleArea)
        {
            if (inaccessiblePath.SegmentCross(startPos, targetPos, outCrossedEdges) > 0)
                return inaccessiblePath;
        }
        return null;
    }

    //判断点是否在可通过区域内
    public static bool IsPointInMoveableArea(Vector3 point)
    {
        foreach (PathPolygonAreaMark area in moveableArea)
        {
            if (area.IsPointInside(point))
                return true;
        }
        return false;
    }

    //判断点是否在禁区内
    static bool IsPointInInaccessibleArea(Vector3 point)
    {
        foreach (PathPolygonAreaMark area in inaccessibleArea)
        {
            if (area.IsPointInside(point))
                return true;
        }
        return false;
    }
    

    //判断是否在道路区域内
    public static bool IsPointInRoadArea(Vector3 point)
    {
        // Only the first road polygon is tested, so Init must have registered one.
        return roadArea[0].IsPointInside(point);
    }
    //只判断是否在道路边界，一般用来判断寻路线路是否有效
    public static bool IsCrossRoadEdge(Vector3 begin, Vector3 end)
    {
        // Any positive crossing result with the first road polygon counts as crossing; no edge
        // indices are collected.
        return roadArea[0].SegmentCross(begin, end, null) > 0;
    }

    //非中心站位算法
    public static PositioningData EnemyPositioning(PositioningDataList posingList, Vector3 heroPos, Vector3 actorPos, float actorSize, float actorDist)
    {
        // The actor is projected onto the circle of radius actorDist around the hero, keeping its
        // current bearing.
        Vector3 direction = actorPos - heroPos;
        PositioningData posData = new PositioningData();
        posData.pos = direction.normalized * actorDist + heroPos;
        posData.size = actorSize;
        posData.dist = actorDist;
        // Bearing in degrees from the +x axis: facos gives 0 to 180, and a negative z mirrors it
        // to 180 to 360, so a direction along -z maps to 270.
        posData.polarPos = FastMath.facos(Vector3.Dot(direction.normalized,Vector3.right));

        if(direction.z < 0)
            posData.polarPos = 360 - posData.polarPos;

        // Half the angular width the actor occupies on the circle; size 1 at distance 2 gives 30,
        // so a bearing of 90 yields left 120 and right 60.
        float half = FastMath.fasin(actorSize / actorDist);
        posData.halfRange = half;
        posData.range = posData.halfRange*2;
        posData.left = posData.polarPos + posData.halfRange;
        posData.right = posData.polarPos - posData.halfRange;
        CorrectLeftRight(posData);

        // The window runs 90 degrees to either side of the bearing, and IsPosAvailable rejects any
        // candidate centre outside it.
        Vector2 localPosingRange = new Vector2(posData.polarPos + POSITIONING_RANGE/2f, posData.polarPos - POSITIONING_RANGE/2f);
        tryedPosCount = 0;
        PositioningData retPosData = null;
        // Strategies run in order: a basic fit against the list, insertion between placed actors
        // (needs at least two), then random picks inside the window; only a success is passed to
        // AddOrderly.
        retPosData = BasicPositioning(posingList, posData, heroPos, localPosingRange);
        if(retPosData == null)
        {
            if(posingList.dataList.Count > 1)
                retPosData = InsertedPositioning(posingList, posData, heroPos,localPosingRange);
            if (retPosData == null)
                retPosData = RandomPositioning(posData, heroPos, posData.polarPos + POSITIONING_RANGE/2f,posData.polarPos - POSITIONING_RANGE/2f, localPosingRange);
        }
        if (retPosData != null)
        {
            posingList.AddOrderly(retPosData);
        }
        return retPosData;
    }

    //简单站位
    static PositioningData BasicPositioning(PositioningDataList posingList,PositioningData _posData, Vector3 heroPos, Vector2 posingRange)
    {
        // Works on a copy, so the caller's data is untouched; IsPosAvailable shifts destPos in
        // place only when it accepts a candidate.
        PositioningData destPos = new PositioningData();
        PositioningData.Copy(_posData, destPos);
        float distA = 0f,distB = 0f, distC = 0f;
        
        LinkedList<PositioningData> iteDataList = posingList.dataList;
        PositioningData first = null;
        PositioningData last = null;
        //超简单站位
        if(iteDataList.Count == 0)
        {
            if(IsPosAvailable(destPos,0f,heroPos,_posData.pos,posingRange))
                return destPos;
        }
        else if (iteDataList.Count == 1)//比较简单站位
        {
            first = iteDataList.First.Value;
            last = iteDataList.Last.Value;
            // With one placed actor, the spans are apart when the new right edge is at or past its
            // left edge, or the new left edge is at or before its right edge.
            if (destPos.right >= first.left || destPos.left <= first.right)
            {//不交叉
                if (IsPosAvailable(destPos, 0f, heroPos,_posData.pos, posingRange))
                    return destPos;
            }
            else
            {//有交叉
                // Example: new span 40 to 60 against an existing span 50 to 80 gives distA = 80 -
                // 40 = 40 and distB = 50 - 60 = -10; the smaller move, -10, to 30 to 50, is tried
                // first.
                distA = first.left - destPos.right;
                distB = first.right - destPos.left;
                if (Mathf.Abs(distA) < Mathf.Abs(distB))
                {
                    distC = distA;
                    distA = distB;
                    distB = distC;
                }
                if (IsPosAvailable(destPos, distB,heroPos, _posData.pos, posingRange))
                    return destPos;
                if(IsPosAvailable(destPos,distA,heroPos, _posData.pos,posingRange))
                    return destPos;
            }
        }
        else
        {//复杂站位
            first = iteDataList.First.Value;
            last = iteDataList.Last.Value;
            // first and last are the list ends; the new span counts as inside the occupied arc
            // only when both its edges fall between first.right and last.left.
            bool bTheLeftStand = destPos.left >= first.right && destPos.left <= last.left;
            bool bTheRightStand = destPos.right >= first.right && destPos.right <= last.left;
            if (!bTheLeftStand || !bTheRightStand)
            {//不交叉
                // Wholly outside the occupied arc, the unshifted spot is tried; with one edge
                // outside, the wrap-around gap is tried instead.
                if (!bTheLeftStand && !bTheRightStand)//前面没有角色,寻找区域内空位
                {
                    if (IsPosAvailable(destPos, 0f, heroPos, _posData.pos, posingRange))
                        return destPos;
                }
                else if( BasicPositioningTryEndBeginArena(ref destPos, first, last, heroPos, _posData.pos, posingRange))
                    return destPos;
            }
            //超简洁的位置查找
            LinkedListNode<PositioningData> curNode = posingList.GetImmediatelyInsertPos(destPos);
            if (curNode == null)
                curNode = posingList.dataList.First.Next;
            //第一次配置点就如愿以偿
            distA = curNode.Value.right - curNode.Previous.Value.left;
            if (distA > destPos.range)
            {//预订的角度足够其站位
                if (curNode.Value.right >= destPos.left && destPos.right >= curNode.Previous.Value.left)
                {
                    if (IsPosAvailable(destPos, 0f, heroPos,_posData.pos, posingRange))
                        return destPos;
                }
                else
                {
                    distB = curNode.Value.right - destPos.left;
                    distC = curNode.Previous.Value.left - destPos.right;
                    if (Mathf.Abs(distC) > Mathf.Abs(distB))
                        distC = distB;
                    if (IsPosAvailable(destPos, distC,heroPos,_posData.pos, posingRange))
                        return destPos;
                }
            }
            else
            {//到这个区域找空位
                LinkedListNode<PositioningData> sniffer = null;
                // Otherwise the nodes after curNode, then the nodes before, are scanned for the
                // first wide enough gap; in each direction only that gap is tried, and a rejected
                // shift ends the scan.
                for (sniffer = curNode.Next; sniffer != null; sniffer = sniffer.Next)
                {//预订的角度足够其站位
                    distA = sniffer.Value.right - sniffer.Previous.Value.left;
                    if (distA > destPos.range)
                    {
                        distB = sniffer.Previous.Value.left - destPos.right;
                        distC = sniffer.Value.right - destPos.left;
                        if (Mathf.Abs(distB) > Mathf.Abs(distC))
                            distB = distC;
                        if (IsPosAvailable(destPos, distB, heroPos,_posData.pos, posingRange))
                            return destPos;
                        else
                            break;
                    }
                }
                // The backward scan stops at the head, since each gap needs the node's Previous.
                for (sniffer = curNode.Previous; sniffer.Previous != null; sniffer = sniffer.Previous)
                {//预订的角度足够其站位
                    distA = sniffer.Value.right - sniffer.Previous.Value.left;
                    if (distA > destPos.range)
                    {
                        distB = sniffer.Value.right - destPos.left;
                        distC = sniffer.Previous.Value.left - destPos.right;
                        if (Mathf.Abs(distB) > Mathf.Abs(distC))
                            distB = distC;
                        if (IsPosAvailable(destPos, distB,heroPos,_posData.pos, posingRange))
                            return destPos;
                        else
                            break;
                    }
                }
            }
            //过度站位
            if (BasicPositioningTryEndBeginArena(ref destPos, first, last, heroPos, _posData.pos, posingRange))
                return destPos;
        }
        return null;
    }

    static bool BasicPositioningTryEndBeginArena(ref PositioningData posData, PositioningData first, PositioningData last, Vector3 heroPos, Vector3 orgActorPos, Vector2 posingRange)
    {
        float distA = 0, distB = 0, distC = 0;
        //尝试在两头站位
        distC = first.right + 360 - last.left;
        if (distC >= posData.range)
        {//359-1  可用于取值范围的判断上
            distA = first.right - posData.left;
            distB = last.left - posData.right;
            if (Mathf.Abs(distA) < Mathf.Abs(distB))
            {
                float temp = distA;
                distA = distB;
                distB = temp;
            }
            if (IsPosAvailable(posData, distB,heroPos, orgActorPos, posingRange))
                return true;
            if (IsPosAvailable(posData, distA,heroPos, orgActorPos, posingRange))
                return true;
        }
        return false;
    }
    //插入式站位
    static PositioningData InsertedPositioning(PositioningDataList posingList, PositioningData _posData,Vector3 heroPos, Vector2 posingRange)
    {
        PositioningData destPos = new PositioningData();
        PositioningData.Copy(_posData, destPos);
        float offset = 0f;
        PositioningData first = posingList.dataList.First.Value;
        PositioningData last = posingList.dataList.Last.Value;
        bool bReachedReservePoint = false;
        //一对中间角度寻找
        LinkedListNode<PositioningData> break1Right = posingList.GetImmediatelyInsertPos(destPos);
        if (break1Right == null)
            break1Right = posingList.dataList.First.Next;
        if (StandBetween(posingList, break1Right, destPos, heroPos, _posData.pos, posingRange,out bReachedReservePoint))
        {
            return destPos;
        }
        for (LinkedListNode<PositioningData> iter = break1Right.Next; iter != null; iter = iter.Next)
        {
            if (StandBetween(posingList, iter, destPos,heroPos,_posData.pos, posingRange, out bReachedReservePoint))
            {
                return destPos;
            }
            if (bReachedReservePoint)
                break;
        }
        for (LinkedListNode<PositioningData> iter = break1Right.Previous; iter.Previous != null; iter = iter.Previous)
        {
            if (StandBetween(posingList, iter, destPos, heroPos,_posData.pos, posingRange, out bReachedReservePoint))
            {
                return destPos;
            }
            if (bReachedReservePoint)
                break;
        }

        float distA = 0f, distB = 0f;
        LinkedListNode<PositioningData> sniffer = posingList.dataList.First.Next;
        //两头角度
        distB = first.left + 360 - last.right;
        if (sniffer != null)
        {
            distA = first.left - sniffer.Value.right;
            if (distA > 0f)
                distB -= distA;
        }
        sniffer = posingList.dataList.Last.Previous;
        if (sniffer != null)
        {
            distA = last.right - sniffer.Value.left;
            if (distA < 0f)
                distB += distA;
        }
        // If room remains after the reserve, the actor is aimed at the middle of the gap:
        // first.left 30 and last.right 310 give (30 + 310 - 360) / 2 = -10, and the offset moves
        // polarPos there.
        if (distB - destPos.range >= (first.range + last.range) * INSERT_POSITIONING_RESERVE)
        {
            offset = (first.left + last.right - 360f) * 0.5f - destPos.polarPos;
            if (IsPosAvailable(destPos, offset,heroPos, _posData.pos, posingRange))
                return destPos;
        }
        return null;
    }

    //交叉式站位
    static PositioningData StaggeredPositioning(PositioningDataList posingList, PositioningData posData, Vector3 heroPos)
    {
        return null;
    }

    //只用于临时计算站位位置
    static PositioningData RandomPositioning(PositioningData posData, Vector3 heroPos, float upperSide, float lowerSide, Vector2 posingRange)
    {
        // Recursive search that stops once the interval is narrower than the actor; a rejected
        // pick cuts the interval back toward the original bearing, so window -60 to 120 with
        // bearing 30 and a pick spanning 90 to 110 continues on -60 to 90.
        if (upperSide - lowerSide < posData.halfRange * 2)
            return null;
        PositioningData rdPosData = new PositioningData();
        PositioningData.Copy(posData, rdPosData);
        float rdPolarPos = UnityEngine.Random.Range(lowerSide, upperSide);
        rdPosData.polarPos = rdPolarPos;
        rdPosData.left = rdPolarPos + rdPosData.halfRange;
        rdPosData.right = rdPolarPos - rdPosData.halfRange;
        rdPosData.pos = CaculateRotatedPos(rdPosData,0f, heroPos);
        if (!IsPosAvailable(rdPosData,0f,heroPos, posData.pos,posingRange))
        {
            // A rejected pick whose span covers the original bearing ends the search with null.
            if (rdPosData.right < posData.polarPos && posData.polarPos < rdPosData.left)
                return null;
            if (posData.polarPos > rdPosData.left)
                lowerSide = rdPosData.left;
            if (posData.polarPos < rdPosData.right)
                upperSide = rdPosData.right;
            PositioningData tempPosData = RandomPositioning(posData, heroPos, upperSide, lowerSide,posingRange);
            if (tempPosData != null)
                return tempPosData;
        }
        else
        {
            return rdPosData;
        }
        return null;
    }

    /// <summary>
    /// Applies an accepted shift: position, bearing and both edges move together and are then
    /// wrapped.
    /// </summary>
    static void UpdatePosData(PositioningData data, float offset, Vector3 newPos)
    {
        data.pos = newPos;
        data.polarPos += offset;
        data.left += offset;
        data.right += offset;
        CorrectLeftRight(data);
    }

    //修正取值范围
    static void CorrectLeftRight(PositioningData data)
    {
        // Shifts down a full turn when either edge passes 360, and up when both edges are
        // negative; a span across 0, such as right -10 and left 10, keeps its values so it stays
        // continuous.
        if (data.left > 360f || data.right > 360f)
        {
            data.left -= 360f;
            data.right -= 360f;
            data.polarPos -= 360f;
        }
        if (data.left < 0f && data.right < 0f)
        {
            data.left += 360f;
            data.right += 360f;
            data.polarPos += 360f;
        }
    }
    //两角色之间的位置
    static bool StandBetween(PositioningDataList posingList, LinkedListNode<PositioningData> preNode, PositioningData posData, Vector3 heroPos,Vector3 orgActorPos, Vector2 posingRange, out bool shouldBreak)
    {
        float availableRange = 0f;
        float offset = 0f;
        float distC = 0f;
        // preNode must have a Previous; the free angle starts as preNode.left minus its
        // predecessor's right edge, then loses the overlaps with the node before the predecessor
        // and the node after preNode.
        LinkedListNode<PositioningData> sniffer = preNode.Previous.Previous;
        shouldBreak = false;
        availableRange = preNode.Value.left - preNode.Previous.Value.right;
        if (sniffer != null)
        {
            distC = preNode.Previous.Value.right - sniffer.Value.left;
            if (distC < 0f)
                availableRange += distC;
        }
        sniffer = preNode.Next;
        if (sniffer != null)
        {
            distC = preNode.Value.left - sniffer.Value.right;
            if (distC > 0f)
                availableRange -= distC;
        }
        // When the spare angle covers the reserve, the actor is aimed at the mean of the two
        // neighbours' bearings, for example 70 between 40 and 100; shouldBreak reports a gap that
        // was wide enough yet rejected.
        if (availableRange - posData.range >= (preNode.Value.range + preNode.Previous.Value.range) * INSERT_POSITIONING_RESERVE)
        {
            offset = (preNode.Value.polarPos + preNode.Previous.Value.polarPos) * 0.5f - posData.polarPos;
            if (IsPosAvailable(posData, offset, heroPos, orgActorPos, posingRange))
                return true;
            shouldBreak = true;
        }
        return false;
    }
    //判断站位是否合理,offset != 0时，posData是以heroPos为原点的数据
    static bool IsPosAvailable(PositioningData data, float offset, Vector3 heroPos, Vector3 actorOrgPos, Vector2 posingRange)
    {
        // Rejects centres outside the window, then requires the point to lie in the road polygon
        // and the straight move from the actor's original spot not to cross the road edge; data is
        // only changed on success.
        tryedPosCount++;
        if (data.polarPos + offset < posingRange.y || data.polarPos + offset > posingRange.x)
            return false;
        Vector3 newPos = data.pos;
        // With offset 0 the stored pos is reused without recomputing it.
        if (offset != 0f)
            newPos = CaculateRotatedPos(data, offset, heroPos);

        if (IsPointInRoadArea(newPos) && !IsCrossRoadEdge(actorOrgPos,newPos))
        {
            UpdatePosData(data, offset, newPos);
            return true;
        }
        return false;
    }
    //计算以heroPos为中心点，以polarPos极坐标的点是哪个点
    static Vector3 CaculateRotatedPos(PositioningData data, float offset, Vector3 heroPos)
    {
        // Point at distance dist from the hero at bearing polarPos + offset on the x–z plane; y
        // stays 0 whatever the hero's height.
        float polarPos = data.polarPos + offset;
        Vector3 pos = Vector3.zero;
        pos.x = FastMath.fcos(polarPos) * data.dist + heroPos.x;
        pos.z = FastMath.fsin(polarPos) * data.dist + heroPos.z;
        return pos;
    }

    public static void DrawPosingList(PositioningDataList posingList, Vector3 heroPos)
    {
        // For each placed actor, draws a yellow ray to its left edge with a green extension out to
        // 1.5 times its radius, and a yellow ray to its right edge.
        Gizmos.color = Color.yellow;
        Vector3 lineVector = Vector3.zero;
        //画线
        foreach (PositioningData item in posingList.dataList)
        {
            Gizmos.color = Color.yellow;
            lineVector.x = Mathf.Cos(item.left * Mathf.Deg2Rad) * item.dist;
            lineVector.z = Mathf.Sin(item.left * Mathf.Deg2Rad) * item.dist;
            Gizmos.DrawLine(lineVector + heroPos, heroPos);
            Gizmos.color = Color.green;
            Gizmos.DrawLine(lineVector + heroPos, lineVector * 1.5f + heroPos);


            Gizmos.color = Color.yellow;
            lineVector.x = Mathf.Cos(item.right * Mathf.Deg2Rad) * item.dist;
            lineVector.z = Mathf.Sin(item.right * Mathf.Deg2Rad) * item.dist;
            Gizmos.DrawLine(lineVector + heroPos, heroPos);
        }
    }
}
