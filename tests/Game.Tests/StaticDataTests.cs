/*
 * Builds the game's static data tables once from the shipped bundle and checks lookups against
 * known rows. StaticDataFixture drives the loader coroutine through PlayerLoopHost frames, puts
 * the bundle's main object in the scene and then calls InitDataMap, leaving the tables in static
 * state. xUnit creates the fixture once before the first StaticDataTests test, and every test
 * reads that same shared state.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Loads the shipped static data bundle once, as DownloadManager.InitLocalDataCenter does after
// AssetBundleLoader.LoadStaticDataCenter, and checks what StaticDataCenter.InitDataMap builds from it.
public class StaticDataFixture
{
    public StaticDataFixture()
    {
        // Resets the player loop before spawning the loader, as NguiTests also does around each of
        // its tests.
        PlayerLoopHost.Reset();
        GameObject loader = PlayerLoopHost.Spawn("AssetBundleLoader", typeof(AssetBundleLoader));
        bool loaded = false;
        loader.GetComponent<AssetBundleLoader>().StartCoroutine(AssetBundleLoader.LoadStaticDataCenter(() => loaded = true));
        // RunUntil steps frames of 0.02 s until the callback sets loaded, giving up after 100
        // frames (about 2 s of simulated time); if the bundle never finishes, this assert fails
        // the whole class.
        Assert.True(PlayerLoopHost.RunUntil(() => loaded, 100, 0.02f));
        Assert.NotNull(AssetBundleLoader.staticDataCenterAssetBundle);

        Object.Instantiate(AssetBundleLoader.staticDataCenterAssetBundle.mainAsset as GameObject);
        StaticDataCenter.InitDataMap();
    }
}

public class StaticDataTests : IClassFixture<StaticDataFixture>
{
    /// <summary>
    /// The fixture parameter is unused; taking it is what makes xUnit build the shared fixture
    /// before these tests run.
    /// </summary>
    public StaticDataTests(StaticDataFixture fixture)
    {
    }

    [Fact]
    public void LookupsByIdGiveTheShippedRows()
    {
        Assert.True(StaticDataCenter.inited);
        Assert.Equal("玄甲", StaticDataCenter.GetHeroTemplate(1003).name);
        Assert.Equal(10000, StaticDataCenter.GetPlayerExpTemplateVO(10).exp);
        Assert.Equal(30, StaticDataCenter.GetConstVO().frameRate);
        Assert.Equal(3, VipPrivilegeTemplateVODataCenter.GetTemplateVO(4).vipLv);

        // The image tables only feed the icon index.
        Assert.Equal("head_01", StaticDataCenter.GetIconImageData(9100001).imageName);
        Assert.Equal("ItemIcon", StaticDataCenter.GetIconImageData(9200002).atlasName);
        Assert.Equal("mail_open", StaticDataCenter.GetIconImageData(9003002).imageName);
    }

    [Fact]
    public void WavesAreIndexedByLevelAndChapter()
    {
        // An elite wave is listed both as special in its chapter and as normal in its level.
        Assert.Equal(new List<int> { 10101, 10102, 10103, 10151 }, StaticDataCenter.GetBattleNormalsInLevel(101));
        Assert.Equal(new List<int> { 10201, 10202, 10251 }, StaticDataCenter.GetBattleNormalsInLevel(102));
        Assert.Equal(new List<int> { 10151, 10251 }, StaticDataCenter.GetBattleSpecialsInChapter(1));
        Assert.Equal(new List<int> { 10161 }, StaticDataCenter.GetBattleNightmaresInChapter(1));
        // A level with no waves gives null rather than an empty list.
        Assert.Null(StaticDataCenter.GetBattleNormalsInLevel(103));
        Assert.Equal(10102, StaticDataCenter.GetBattleNormalTemplate(10101).nextWaveID);
    }

    [Fact]
    public void CardWeightsBecomeRunningTotals()
    {
        // Stored weights are running totals: raw weights 50, 30 and 20 become 50, 50+30=80 and
        // 80+20=100.
        Assert.Equal(50, CardTemplateVODataCenter.GetTemplateVO(1).weight);
        Assert.Equal(80, CardTemplateVODataCenter.GetTemplateVO(2).weight);
        Assert.Equal(100, CardTemplateVODataCenter.GetTemplateVO(3).weight);
    }

    [Fact]
    public void EachCardIsDrawnByItsOwnWeight()
    {
        // Weights 50, 30 and 20: over a thousand draws each card comes up, the first about half the time.
        List<int> drawn = new List<int>();
        for (int i = 0; i < 1000; i++)
        {
            drawn.Add(StaticDataCenter.GetRandomCardIDByWeight());
        }
        Assert.Contains(3, drawn);
        // Card 1 owns 50 of the 100 weight units, so it should come up about 500 times in 1000
        // draws; the range 400 to 600 leaves room for random spread.
        Assert.InRange(drawn.FindAll(id => id == 1).Count, 400, 600);
    }

    [Fact]
    public void MessageOtherIdsBecomeEntriesOfTheirOwn()
    {
        messageTemplateVO first = messageTemplateVODataCenter.GetTemplateVO(201);
        messageTemplateVO last = messageTemplateVODataCenter.GetTemplateVO(203);
        Assert.Equal(10102, first.parameter1);
        Assert.Equal(10201, last.parameter1);
        // Entry 203 has entry 200's message text, so an entry built from another row's other ids
        // shares that row's text but gets its own parameter1.
        Assert.Equal(messageTemplateVODataCenter.GetTemplateVO(200).message, last.message);
        Assert.Equal(1004, messageTemplateVODataCenter.GetTemplateVO(102).parameter1);
        // Passing false makes a lookup of an id with no entry return null here.
        Assert.Null(messageTemplateVODataCenter.GetTemplateVO(204, false));
        Assert.Null(messageTemplateVODataCenter.GetTemplateVO(103, false));
    }
}
