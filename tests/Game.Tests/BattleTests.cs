using System;
using UnityEngine;
using Xunit;

// A level as LevelManagerBattle finds it: PathfindingCenter over a path (road points in order) and
// a moveable area (its corners in order).
public class BattleTests : IDisposable
{
    static readonly Vector3[] road = { new Vector3(0, 0, 0), new Vector3(100, 0, 0), new Vector3(100, 0, 60) };
    static readonly Vector3[] moveable = { new Vector3(-20, 0, -20), new Vector3(120, 0, -20), new Vector3(120, 0, 80), new Vector3(60, 0, 80), new Vector3(60, 0, 20), new Vector3(-20, 0, 20) };

    public BattleTests()
    {
        PlayerLoopHost.Reset();
        GameObject level = new GameObject("Level");
        GameObject path = Child(level, "Path1", Vector3.zero);
        foreach (Vector3 p in road)
        {
            Child(path, "Point", p).AddComponent<PathPointMark>();
        }
        path.AddComponent<PathMark>().id = 1;
        GameObject area = Child(level, "Moveable", Vector3.zero);
        foreach (Vector3 p in moveable)
        {
            Child(area, "Corner", p);
        }
        area.AddComponent<PathPolygonAreaMark>().areaType = EmPolygonAreaType.moveable;
        level.AddComponent<PathfindingCenter>();
    }

    public void Dispose()
    {
        PlayerLoopHost.Reset();
    }

    static GameObject Child(GameObject parent, string name, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.transform.position = position;
        return go;
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
    }

    [Fact]
    public void AWalkerIsWhereTheDistanceSaysAndReachesTheEnd()
    {
        PathMark path = PathfindingCenter.GetEnemyPathData(1);
        Assert.Equal(160f, path.pathLength, 3);

        CitizenAI walker = new GameObject("Citizen").AddComponent<CitizenAI>();
        walker.pathmark = path;
        walker.moveSpeed = 20f;
        walker.curState = CitizenAI.AnimState.Move;

        // 20 units a second, 0.1 s a frame: 2 units a frame.
        for (int i = 0; i < 30; i++)
        {
            PlayerLoopHost.Frame(0.1f);
        }
        Assert.Equal(60f, walker.curPathDistance, 3);
        Near(new Vector3(60, 0, 0), walker.transform.position);

        Assert.True(PlayerLoopHost.RunUntil(() => walker.curPathDistance > path.pathLength, 100, 0.1f));
        Near(road[2], walker.transform.position);
    }

    [Fact]
    public void APointIsInsideTheMoveableAreaOrNot()
    {
        // Inside the L-shaped area's arm, and in the notch it leaves out.
        Assert.True(PathfindingCenter.IsPointInMoveableArea(new Vector3(100, 0, 60)));
        Assert.False(PathfindingCenter.IsPointInMoveableArea(new Vector3(20, 0, 50)));
    }
}
