using System;
using FengBao;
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
        PlayerLoopHost.Spawn("TDDebug", typeof(TDDebug));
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

    static MonsterAI Monster(int id, Vector3 position)
    {
        GameObject go = new GameObject("Monster" + id);
        go.transform.position = position;
        MonsterAI monster = go.AddComponent<MonsterAI>();
        monster.Init(id);
        return monster;
    }

    [Fact]
    public void ASkillCastInBattleAddsItsCountsToTheReport()
    {
        // The shipped tables, as DownloadManager.InitLocalDataCenter loads them, plus two monsters
        // and a skill that hits the caster's target for 250.
        GameObject loader = PlayerLoopHost.Spawn("AssetBundleLoader", typeof(AssetBundleLoader));
        bool loaded = false;
        loader.GetComponent<AssetBundleLoader>().StartCoroutine(AssetBundleLoader.LoadStaticDataCenter(() => loaded = true));
        Assert.True(PlayerLoopHost.RunUntil(() => loaded, 100, 0.02f));
        UnityEngine.Object.Instantiate(AssetBundleLoader.staticDataCenterAssetBundle.mainAsset as GameObject);
        StaticDataCenter.InitDataMap();
        MonsterTemplateVODataCenter.instance.array = new[]
        {
            new MonsterTemplateVO { monsterID = 9001, hp = 1000, attack = 100, skill1 = 9101 },
            new MonsterTemplateVO { monsterID = 9002, hp = 1000, attack = 100 },
        };
        MonsterTemplateVODataCenter.instance.Init();
        SkillTemplateVODataCenter.instance.array = new[] { new SkillTemplateVO { skillId = 9101, effectId1 = 9201, targetId1 = 9301 } };
        SkillTemplateVODataCenter.instance.Init();
        SkillControlTemplateVODataCenter.instance.array = new[] { new SkillControlTemplateVO { skillId = 9101 } };
        SkillControlTemplateVODataCenter.instance.Init();
        SkillEffectTemplateVODataCenter.instance.array = new[] { new SkillEffectTemplateVO { effectId = 9201, type = (int)SkillEffectPoint.Damage, numberValue = 250, amount = 1, attribute = (int)AttackProperty.Real } };
        SkillEffectTemplateVODataCenter.instance.Init();
        // castCenter 3: the caster's target.
        SkillTargetTemplateVODataCenter.instance.array = new[] { new SkillTargetTemplateVO { targetId = 9301, targetType = (int)SkillTargetType.Target, castCenter = 3 } };
        SkillTargetTemplateVODataCenter.instance.Init();

        // As LevelManagerBattle starts a wave.
        LevelManagerBattle.enemyHpRatio = LevelManagerBattle.enemyAttackRatio = 100;
        WaveRecord.Init(10101);
        MonsterAI caster = Monster(9001, Vector3.zero);
        MonsterAI target = Monster(9002, new Vector3(50, 0, 0));
        caster.SetAttackTarget(target);
        Assert.True(caster.skillAI.PlayActiveSkill(target.transform.position));

        Assert.Equal(750L, (long)target.actorInfo.curHp);
        WarReportSkill skill = Assert.Single(WaveRecord.GetMonster(9001).reportActor.reportSkillList);
        Assert.Equal(9101, skill.skillId);
        Assert.Equal(1, skill.castCount);
        WarReportSkillEffect effect = Assert.Single(skill.reportSkillEffectList);
        Assert.Equal(1, effect.effectCount);
        Assert.Equal(1, effect.hitCount);
        Assert.Equal(250L, effect.totalValue);
        WarReportActor hit = WaveRecord.GetMonster(9002).reportActor;
        Assert.Equal(1, hit.beSkillCount);
        Assert.Equal(250L, hit.beSkillTotal);
    }
}
