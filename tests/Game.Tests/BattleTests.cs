/*
 * Tests of the battle code, run frame by frame in PlayerLoopHost. Before each test the constructor
 * builds a small level: one path of three points, an L-shaped moveable polygon and a
 * PathfindingCenter. Dispose resets the host. The tests walk a citizen along the path, check
 * points against the polygon, cast a skill built from table rows laid over the loaded static data,
 * replay a pooled effect and reassign hp bars. The last test plays the first wave end to end
 * against an HttpListener. That listener decodes the client's frames (built and read in the same
 * layout as Frame) and answers them. The static tables, WaveRecord and the LevelManagerBattle
 * ratios are shared state, so each test sets what it reads.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using FengBao;
using UnityEngine;
using Xunit;

// A level as LevelManagerBattle finds it: PathfindingCenter over a path (road points in order) and
// a moveable area (its corners in order).
public class BattleTests : IDisposable
{
    /// <summary>
    /// Segment lengths are 100 along x, then 60 along z, giving the path length of 160 that the
    /// first test asserts.
    /// </summary>
    static readonly Vector3[] road = { new Vector3(0, 0, 0), new Vector3(100, 0, 0), new Vector3(100, 0, 60) };
    /// <summary>
    /// Traced in order, these corners make an L: the whole band z -20..20, plus an arm x 60..120
    /// rising to z 80. The region x &lt; 60, z &gt; 20 is the notch left out.
    /// </summary>
    static readonly Vector3[] moveable = { new Vector3(-20, 0, -20), new Vector3(120, 0, -20), new Vector3(120, 0, 80), new Vector3(60, 0, 80), new Vector3(60, 0, 20), new Vector3(-20, 0, 20) };

    public BattleTests()
    {
        // The host is reset here and again in Dispose, so each test starts from the host's reset
        // state whatever the last one left.
        PlayerLoopHost.Reset();
        PlayerLoopHost.Spawn("TDDebug", typeof(TDDebug));
        GameObject level = new GameObject("Level");
        GameObject path = Child(level, "Path1", Vector3.zero);
        foreach (Vector3 p in road)
        {
            Child(path, "Point", p).AddComponent<PathPointMark>();
        }
        // Id 1 is the one GetEnemyPathData(1) asks for in the walker test.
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

    /// <summary>
    /// Sets the world position after parenting; every parent here sits at the origin, so world and
    /// local positions match.
    /// </summary>
    static GameObject Child(GameObject parent, string name, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.transform.position = position;
        return go;
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Positions come from float movement along the path, so they are compared within 0.01
        // rather than exactly.
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
    }

    [Fact]
    public void AWalkerIsWhereTheDistanceSaysAndReachesTheEnd()
    {
        PathMark path = PathfindingCenter.GetEnemyPathData(1);
        // 100 + 60 = 160, compared to three decimal places.
        Assert.Equal(160f, path.pathLength, 3);

        CitizenAI walker = new GameObject("Citizen").AddComponent<CitizenAI>();
        walker.pathmark = path;
        walker.moveSpeed = 20f;
        walker.curState = CitizenAI.AnimState.Move;

        // 20 units a second, 0.1 s a frame: 2 units a frame.
        for (int i = 0; i < 30; i++)
        {
            // 30 frames × 2 units = 60, still on the first 100-unit segment, so the walker stands
            // at (60, 0, 0).
            PlayerLoopHost.Frame(0.1f);
        }
        Assert.Equal(60f, walker.curPathDistance, 3);
        Near(new Vector3(60, 0, 0), walker.transform.position);

        // The remaining 100 units take about 50 frames at 2 a frame, well under the 100 allowed.
        // The walker then stands on the last point, not past it, even though its distance exceeds
        // the length.
        Assert.True(PlayerLoopHost.RunUntil(() => walker.curPathDistance > path.pathLength, 100, 0.1f));
        Near(road[2], walker.transform.position);
    }

    [Fact]
    public void APointIsInsideTheMoveableAreaOrNot()
    {
        // Inside the L-shaped area's arm, and in the notch it leaves out.
        Assert.True(PathfindingCenter.IsPointInMoveableArea(new Vector3(100, 0, 60)));
        // (20, 50) has x < 60 and z > 20, so it falls in the notch; (100, 60) lies inside the arm.
        Assert.False(PathfindingCenter.IsPointInMoveableArea(new Vector3(20, 0, 50)));
    }

    // As DownloadManager loads the static data bundle and InitLocalDataCenter reads it.
    static void LoadStaticData()
    {
        // The load runs as a coroutine on a spawned loader; RunUntil gives it up to 100 frames of
        // 0.02 s to call back. Only then are the bundle's main asset instantiated and the data map
        // built.
        GameObject loader = PlayerLoopHost.Spawn("AssetBundleLoader", typeof(AssetBundleLoader));
        bool loaded = false;
        loader.GetComponent<AssetBundleLoader>().StartCoroutine(AssetBundleLoader.LoadStaticDataCenter(() => loaded = true));
        Assert.True(PlayerLoopHost.RunUntil(() => loaded, 100, 0.02f));
        UnityEngine.Object.Instantiate(AssetBundleLoader.staticDataCenterAssetBundle.mainAsset as GameObject);
        StaticDataCenter.InitDataMap();
    }

    static MonsterAI Monster(int id, Vector3 position)
    {
        GameObject go = new GameObject("Monster" + id);
        go.transform.position = position;
        MonsterAI monster = go.AddComponent<MonsterAI>();
        // Position is set before Init, so the monster starts where the test placed it.
        monster.Init(id);
        return monster;
    }

    [Fact]
    public void ASkillCastInBattleAddsItsCountsToTheReport()
    {
        // The shipped tables, plus two monsters and a skill that hits the caster's target for 250.
        LoadStaticData();
        // Each table's array is replaced and then its Init is called; the rows a test adds are the
        // only ones those tables hold afterwards.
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
        // The wave's record starts before the monsters are made; the asserts below find both in it
        // by template id.
        WaveRecord.Init(10101);
        MonsterAI caster = Monster(9001, Vector3.zero);
        MonsterAI target = Monster(9002, new Vector3(50, 0, 0));
        caster.SetAttackTarget(target);
        Assert.True(caster.skillAI.PlayActiveSkill(target.transform.position));

        // 1000 hp less one 250 hit gives 750. This also shows the ratios of 100 leave the row's hp
        // and damage unchanged.
        Assert.Equal(750L, (long)target.actorInfo.curHp);
        WarReportSkill skill = Assert.Single(WaveRecord.GetMonster(9001).reportActor.reportSkillList);
        Assert.Equal(9101, skill.skillId);
        Assert.Equal(1, skill.castCount);
        WarReportSkillEffect effect = Assert.Single(skill.reportSkillEffectList);
        Assert.Equal(1, effect.effectCount);
        Assert.Equal(1, effect.hitCount);
        // One effect, one hit, 250 in total; the target's side counts the same hit in beSkillCount
        // and beSkillTotal.
        Assert.Equal(250L, effect.totalValue);
        WarReportActor hit = WaveRecord.GetMonster(9002).reportActor;
        Assert.Equal(1, hit.beSkillCount);
        Assert.Equal(250L, hit.beSkillTotal);
    }

    // The shipped tables, plus monster 9001 whose skill 9101 shows effect `shown` and hits its pick of `target` for
    // 250, monster 9002, and the battle whose lists give a monster its enemies.
    static void SkillOfMonster(int shown, SkillTargetTemplateVO target)
    {
        LoadStaticData();
        MonsterTemplateVODataCenter.instance.array = new[]
        {
            new MonsterTemplateVO { monsterID = 9001, hp = 1000, attack = 100, skill1 = 9101 },
            new MonsterTemplateVO { monsterID = 9002, hp = 1000, attack = 100 },
        };
        MonsterTemplateVODataCenter.instance.Init();
        // `shown` fills effectId, the effect the skill displays; the damage itself comes from
        // effectId1 and targetId1.
        SkillTemplateVODataCenter.instance.array = new[] { new SkillTemplateVO { skillId = 9101, effectId = shown, effectId1 = 9201, targetId1 = 9301 } };
        SkillTemplateVODataCenter.instance.Init();
        SkillControlTemplateVODataCenter.instance.array = new[] { new SkillControlTemplateVO { skillId = 9101 } };
        SkillControlTemplateVODataCenter.instance.Init();
        SkillEffectTemplateVODataCenter.instance.array = new[] { new SkillEffectTemplateVO { effectId = 9201, type = (int)SkillEffectPoint.Damage, numberValue = 250, amount = 1, attribute = (int)AttackProperty.Real } };
        SkillEffectTemplateVODataCenter.instance.Init();
        // The caller's target row decides how the skill picks what it hits.
        SkillTargetTemplateVODataCenter.instance.array = new[] { target };
        SkillTargetTemplateVODataCenter.instance.Init();
        LevelManagerBattle.enemyHpRatio = LevelManagerBattle.enemyAttackRatio = 100;
        WaveRecord.Init(10101);
        // Battle's hero list is what the hp-ordered test adds its target to.
        new GameObject("LevelManager").AddComponent<LevelManagerBattle>();
    }

    [Fact]
    public void AnActiveSkillWithNoReleaseVisualStillHits()
    {
        // Effect 9401's row names no visual at all.
        SkillOfMonster(9401, new SkillTargetTemplateVO { targetId = 9301, targetType = (int)SkillTargetType.Target, castCenter = 3 });
        // The row carries only an id and a length, so the cast has no visual to play, yet 250 must
        // still land.
        EffectTemplateVODataCenter.instance.array = new[] { new EffectTemplateVO { effectID = 9401, totalLen = 1000 } };
        EffectTemplateVODataCenter.instance.Init();
        MonsterAI caster = Monster(9001, Vector3.zero);
        MonsterAI target = Monster(9002, new Vector3(50, 0, 0));
        caster.SetAttackTarget(target);
        Assert.True(caster.skillAI.PlayActiveSkill(target.transform.position));
        Assert.Equal(750L, (long)target.actorInfo.curHp);
    }

    [Fact]
    public void AnHpOrderedSkillCastAtAPointHitsTheEnemyThere()
    {
        // The enemy of least hp within 10 of the point cast at.
        SkillOfMonster(0, new SkillTargetTemplateVO { targetId = 9301, targetType = (int)SkillTargetType.EnemyHpMin, castCenter = (int)SkillRangeCenter.worldPoint, castRange = (int)SkillRangeType.Circle, castRadius = 10 });
        MonsterAI caster = Monster(9001, Vector3.zero);
        MonsterAI target = Monster(9002, new Vector3(50, 0, 0));
        // The monsters of these rows have no model to load, so the target is made ready as its model's load would.
        target.isInited = true;
        // Putting monster 9002 on the hero list makes it an enemy of the casting monster. Cast at
        // its own position, it lies at distance 0, inside the radius of 10.
        LevelManagerBattle.GetHeroList().Add(target);
        Assert.True(caster.skillAI.PlayActiveSkill(target.transform.position));
        Assert.Equal(750L, (long)target.actorInfo.curHp);
    }

    [Fact]
    public void APooledEffectStoppedWithTheRestAndPlayedAgainLastsItsLength()
    {
        // Effect 70023 lasts a second; the battle's stop of all effects comes half a second into its play.
        LoadStaticData();
        EffectTemplateVO temp = EffectTemplateVODataCenter.GetTemplateVO(70023, true);
        EffectData effect = EffectPoolManager.GetEffectData(temp, EffectPlayType.RELEASE);
        effect.PlayEffect();
        PlayerLoopHost.Frame(0.5f);
        EffectPoolManager.StopAllEffect();
        // The effect stopped with the rest is back in the pool: the same EffectData is handed out
        // again.
        Assert.Same(effect, EffectPoolManager.GetEffectData(temp, EffectPlayType.RELEASE));
        effect.PlayEffect();
        // 0.7 s into the replay is under the one-second length, so the effect still shows. Had the
        // first play's 0.5 s carried over, 1.2 s would already be past.
        PlayerLoopHost.Frame(0.7f);
        Assert.True(effect.gameObject.activeSelf);
        // 1.2 s after the replay began, the effect has ended and its object is inactive.
        PlayerLoopHost.Frame(0.5f);
        Assert.False(effect.gameObject.activeSelf);
    }

    [Fact]
    public void AnOwnerShownAgainAfterHidingDoesNotTakeTheBarAnotherNowHas()
    {
        GameObject bar = new GameObject("Bar");
        // The bar prefab needs a UISprite alongside its HpSlider.
        bar.AddComponent<UISprite>();
        bar.AddComponent<HpSlider>();
        HpSliderMgr bars = new GameObject("HpSliderMgr").AddComponent<HpSliderMgr>();
        bars.enemySliderPrefab = bar;
        GameObject first = new GameObject("First"), second = new GameObject("Second");
        // The first owner's bar hides itself once its owner is inactive, and the second takes it.
        bars.ShowHpSlider(first, 0.5f, 100, ESliderType.SliderEnemyHp);
        first.SetActive(false);
        // One frame lets the first bar see its owner inactive and hide, freeing it for the second
        // owner.
        PlayerLoopHost.Frame(0.1f);
        bars.ShowHpSlider(second, 0.5f, 100, ESliderType.SliderEnemyHp);
        // Finds the bar now bound to the second owner, kept to check it is not taken back.
        HpSlider secondBar = Array.Find(bars.GetComponentsInChildren<HpSlider>(), s => s.owner == second);
        first.SetActive(true);
        bars.ShowHpSlider(first, 0.5f, 100, ESliderType.SliderEnemyHp);
        // Shown again, the first owner leaves the second's bar alone and gets another bar among
        // the manager's children.
        Assert.Equal(second, secondBar.owner);
        Assert.Contains(bars.GetComponentsInChildren<HpSlider>(), s => s.owner == first);
    }

    static byte[] Frame(short id, Action<MsgWriter> write)
    {
        MsgWriter writer = new MsgWriter();
        write(writer);
        // Six header bytes: a 2-byte big-endian message id, then a 4-byte big-endian body length,
        // then the body MsgWriter wrote.
        byte[] frame = new byte[6 + writer.ms.Length];
        BinaryPrimitives.WriteInt16BigEndian(frame, id);
        BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(2), (int)writer.ms.Length);
        writer.ms.ToArray().CopyTo(frame, 6);
        return frame;
    }

    [Fact]
    public void TheFirstWaveIsFoughtUntilItsMonstersAreDeadAndTheReportBringsTheResult()
    {
        // What the start scene and the splash hold, a logged-in role of level 1, and the package's resource list.
        PlayerLoopHost.Reset();
        PlayerLoopHost.Spawn("TDDebug", typeof(TDDebug));
        LoadStaticData();
        ResourceManager resources = PlayerLoopHost.Spawn("ResourceManager", typeof(ResourceManager)).GetComponent<ResourceManager>();
        int listed = 0;
        // Each coroutine counts 1 when done; the wait ends once both versions are loaded.
        resources.StartCoroutine(resources.LoadPackageVersion(() => listed++));
        resources.StartCoroutine(resources.LoadPersistentVersion(() => listed++));
        Assert.True(PlayerLoopHost.RunUntil(() => listed == 2, 100, 0.02f));
        PlayerLoopHost.Spawn("Main Camera", typeof(Camera)).tag = "MainCamera";
        PlayerLoopHost.Spawn("UI Root", typeof(UIRoot), typeof(UIPanel), typeof(UIPanelManagerGlobal));
        PlayerLoopHost.Spawn("UI Root (Local)", typeof(UIRoot), typeof(UIPanel), typeof(UIPanelManagerLocal));
        GameObject main = new GameObject("Main");
        // Main is added on an inactive object, so its Awake waits until FillEmptyFields has filled
        // its fields and the object is activated; being disabled, it gets no OnEnable or Start
        // meanwhile.
        main.SetActive(false);
        main.AddComponent<Main>().enabled = false;
        PlayerLoopHost.FillEmptyFields(main);
        main.SetActive(true);
        PlayerLoopHost.Spawn("LoadingMgr", typeof(LoadingManager));
        UnityEngine.Object.Instantiate(Resources.Load("GameCtrl/AudioMgrPrefab"));
        RoleDataCenter.roleInfoData.roleInfoBean.lv = 1;

        // The game server: the level's info, the start of the wave it is asked for, and a win for the report.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using HttpListener server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        NetService.ClearAllData();
        NetService.instance.SetUrl("http://127.0.0.1:" + port + "/hr?uid=7");
        List<WarReportMonster> reported = null;
        // The pending request; serve answers it once it has arrived and then waits for the next
        // one.
        Task<HttpListenerContext> next = server.GetContextAsync();
        Func<bool> serve = () =>
        {
            // serve runs once a frame; it returns false until a request has come in, so a frame
            // without one just passes.
            Thread.Sleep(2);
            if (!next.IsCompleted) return false;
            MemoryStream body = new MemoryStream(), answer = new MemoryStream();
            next.Result.Request.InputStream.CopyTo(body);
            byte[] data = body.ToArray();
            // Walks the body frame by frame, each one taking 6 header bytes plus the body length
            // read from bytes 2..5 of its header.
            for (int at = 0; at < data.Length; at += 6 + BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(at + 2)))
            {
                short id = BinaryPrimitives.ReadInt16BigEndian(data.AsSpan(at));
                MsgReader reader = new MsgReader(data.AsSpan(at + 6, BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(at + 2))).ToArray());
                byte[] reply = null;
                // The level info echoes the level id the client sent; feedback 1000 is sent on
                // every reply.
                if (id == NetMessageType.CG_War_Info)
                    reply = Frame(NetMessageType.GC_War_Info, new GC_War_Info_Msg { feedback = 1000, LevelId = reader.readInt() }.Write);
                else if (id == NetMessageType.CG_War_Start)
                {
                    // The request's first int is skipped; the second is the wave id the reply
                    // starts.
                    reader.readInt();
                    reply = Frame(NetMessageType.GC_War_Start, new GC_War_Start_Msg { feedback = 1000, waveId = reader.readInt() }.Write);
                }
                else if (id == NetMessageType.CG_War_Report)
                {
                    // Reads the report in the order it is written: a long, a string, the info, the
                    // user, the heroes and a first monster list are passed over. The second
                    // monster list is kept for the asserts.
                    reader.readLong();
                    reader.readUTF();
                    WarReportInfo info = new WarReportInfo();
                    info.Read(reader);
                    new WarReportUser().Read(reader);
                    for (int i = reader.readInt(); i > 0; i--) new WarReportHero().Read(reader);
                    for (int i = reader.readInt(); i > 0; i--) new WarReportMonster().Read(reader);
                    reported = new List<WarReportMonster>();
                    for (int i = reader.readInt(); i > 0; i--)
                    {
                        reported.Add(new WarReportMonster());
                        reported[reported.Count - 1].Read(reader);
                    }
                    reply = Frame(NetMessageType.GC_War_End, new GC_War_End_Msg { feedback = 1000, waveId = info.waveId, win = 1, star = 3 }.Write);
                }
                if (reply != null) answer.Write(reply);
                // Every frame received gets a GC_Aync_Request reply, after its own answer if it
                // has one.
                answer.Write(Frame(NetMessageType.GC_Aync_Request, new GC_Aync_Request_Msg { feedback = 1000 }.Write));
            }
            next.Result.Response.OutputStream.Write(answer.ToArray());
            next.Result.Response.Close();
            next = server.GetContextAsync();
            return true;
        };

        BattleFieldDataCenter.StartFirstBattle();
        // Up to 1000 frames of 0.05 s, serving the server each frame, until the battle is in
        // formation and loading is done. On failure the message shows the state and loading step
        // reached.
        Assert.True(PlayerLoopHost.RunUntil(() => { serve(); return LevelManagerBattle.IsFormation() && !LoadingManager.IsLoading(); }, 1000, 0.05f), "state " + Main.curState + ", loading " + LoadingManager.loadState + " " + LoadingManager.loadingStep);
        Assert.Equal(10101, Main.waveID);

        // The shipped wave: two monsters walk the path past the hero that the wave puts on tower 1.
        UIBattlePostedPanel.instance.Fight();
        // The fight gets up to 2000 frames, the server still answering, until the battle ends.
        Assert.True(PlayerLoopHost.RunUntil(() => { serve(); return LevelManagerBattle.IsEnd(); }, 2000, 0.05f));
        Assert.True(LevelManagerBattle.isBattleWin);
        Assert.Equal(2, (int)LevelManagerBattle.instance.enemyKilledNum);
        Assert.Equal(10, (int)EndPointAI.heart);

        // The result panel opens after the report's exchange, so once it shows, `reported` holds
        // the monsters the report sent.
        Assert.True(PlayerLoopHost.RunUntil(() => { serve(); return UIPanelManagerLocal.instance.TryGetPanel("Battle/FbJieSuanUIpanel") != null; }, 1000, 0.05f));
        WarReportMonster monster = Assert.Single(reported);
        Assert.Equal(20001, monster.monsterId);
        // Both of the wave's monsters share one entry, counted twice and died twice.
        Assert.Equal(2, monster.monsterCount);
        Assert.Equal(2, monster.reportActor.dieCount);
        FbJieSuanUIpanel result = (FbJieSuanUIpanel)UIPanelManagerLocal.instance.TryGetPanel("Battle/FbJieSuanUIpanel");
        Assert.True(result.winPanel.gameObject.activeSelf);
        Assert.False(result.losePanel.gameObject.activeSelf);
        // The win panel's back button shows once its animation has run, within 400 more frames.
        Assert.True(PlayerLoopHost.RunUntil(() => result.winPanel.backBtnAnimation.gameObject.activeSelf, 400, 0.05f));
    }
}
