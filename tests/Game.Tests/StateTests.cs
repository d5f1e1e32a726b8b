/*
 * Tests the client's static data holders by calling server message handlers directly, with no
 * network, and reading what the controls and query methods then show. The club notice tests check
 * that ClubNoticeCtrl picks up a notice whether it arrives after or before the control starts. The
 * language test loads both shipped language assets. The bag test loads the static data, then
 * applies a full item list and an update. The constructor clears the static centers so data left
 * by another test is gone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The state the handlers keep and the panels read: DynamicDataCenter between them, the bag, and
// the localised texts of the shipped language files.
public class StateTests : IDisposable
{
    public StateTests()
    {
        PlayerLoopHost.Reset();
        DynamicDataCenter.RemoveAllData();
        ClubDataCenter.RemoveAllData();
        BagDataCenter.RemoveAllData();
    }

    public void Dispose()
    {
        PlayerLoopHost.Reset();
        DynamicDataCenter.RemoveAllData();
    }

    static ClubNoticeCtrl StartNotice()
    {
        // The empty fields are filled and one frame is run, so the control has started before the
        // test uses it.
        GameObject go = new GameObject("ClubNotice");
        ClubNoticeCtrl ctrl = go.AddComponent<ClubNoticeCtrl>();
        PlayerLoopHost.FillEmptyFields(go);
        PlayerLoopHost.Frame(0.02f);
        return ctrl;
    }

    static void NoticeFromServer(string affiche)
    {
        GC_Update_Club_Notice_Info_Msg msg = new GC_Update_Club_Notice_Info_Msg();
        msg.noticeInfo = new NoticeInfoBean();
        msg.noticeInfo.affiche = affiche;
        // The handler is called as if the message had just been read from the network.
        ClubGCHandler.GC_Update_Club_Notice_Info(msg);
    }

    static void LoadStaticData()
    {
        GameObject loader = new GameObject("AssetBundleLoader");
        loader.AddComponent<AssetBundleLoader>();
        bool loaded = false;
        loader.GetComponent<AssetBundleLoader>().StartCoroutine(AssetBundleLoader.LoadStaticDataCenter(() => loaded = true));
        // The static data bundle loads in a coroutine, and up to 100 frames are pumped for it.
        Assert.True(PlayerLoopHost.RunUntil(() => loaded, 100, 0.02f));
        // The bundle's main asset is instantiated before InitDataMap is called.
        UnityEngine.Object.Instantiate(AssetBundleLoader.staticDataCenterAssetBundle.mainAsset as GameObject);
        StaticDataCenter.InitDataMap();
    }

    [Fact]
    public void AClubNoticeFromTheServerReachesTheNoticeUntilItIsDestroyed()
    {
        ClubDataCenter.myJobTempData = new JobTemplateVO();
        // notice 1 on the job template is the case where the modify button shows, as asserted
        // below.
        ClubDataCenter.myJobTempData.notice = 1;
        ClubNoticeCtrl shown = StartNotice();
        ClubNoticeCtrl closed = StartNotice();
        // The control shows something else before the message, so the checks after it prove the
        // handler changed the text.
        Assert.NotEqual("门派集合", shown.noticeText.text);

        NoticeFromServer("门派集合");
        Assert.Equal("门派集合", shown.noticeText.text);
        Assert.Equal("门派集合", closed.noticeText.text);
        Assert.True(shown.modifyBtn.activeSelf);

        // OnDestroy takes the callback back, so only the live notice follows the next one.
        UnityEngine.Object.Destroy(closed.gameObject);
        // Destroy takes effect only at the end of a frame, so one frame runs before the next
        // notice is sent.
        PlayerLoopHost.Frame(0.02f);
        NoticeFromServer("今晚攻城");
        Assert.Equal("今晚攻城", shown.noticeText.text);
        Assert.Equal("门派集合", closed.noticeText.text);
    }

    [Fact]
    public void ANoticeStartedAfterTheDataArrivedShowsItAtOnce()
    {
        ClubDataCenter.myJobTempData = new JobTemplateVO();
        NoticeFromServer("明日休战");

        ClubNoticeCtrl late = StartNotice();
        Assert.Equal("明日休战", late.noticeText.text);
        // The default job template leaves the modify button hidden, unlike the notice = 1 case
        // above.
        Assert.False(late.modifyBtn.activeSelf);

        // Leaving the club drops the kept notice, so a new one waits for the server.
        ClubDataCenter.RemoveAllData();
        ClubDataCenter.myJobTempData = new JobTemplateVO();
        ClubNoticeCtrl afterLeaving = StartNotice();
        Assert.NotEqual("明日休战", afterLeaving.noticeText.text);
    }

    [Fact]
    public void TheShippedLanguageFilesGiveTheTexts()
    {
        GameObject loader = new GameObject("AssetBundleLoader");
        loader.AddComponent<AssetBundleLoader>();
        bool loaded = false;
        // The update language asset is loaded and initialised first, then the main one, each with
        // up to 100 frames.
        StormLocalization.GetInstance().LoadGameUpdateLanguageAsset(() => { StormLocalization.InitGameUpdateLanguage(); loaded = true; });
        Assert.True(PlayerLoopHost.RunUntil(() => loaded, 100, 0.02f));
        loaded = false;
        StormLocalization.GetInstance().LoadLanguageAsset(() => { StormLocalization.Init(); loaded = true; });
        Assert.True(PlayerLoopHost.RunUntil(() => loaded, 100, 0.02f));

        Assert.Equal("确定", StormLocalization.GetGULK("Id_General_Ok"));
        Assert.Equal("退出(5)", string.Format(StormLocalization.GetGULK("Exit_lable_UnExit"), 5));
        Assert.Equal("请输入账号", StormLocalization.Get("Enter_Account"));
        // 123456 shows as 12.3 with the ten-thousand unit. 12345678 shows as 1234, with no
        // decimal.
        Assert.Equal("12.3万", MUtils.FormatNumber(123456));
        Assert.Equal("1234万", MUtils.FormatNumber(12345678));
        // The two files are apart, and a key with no text gives the key.
        Assert.Equal("Id_General_Ok", StormLocalization.Get("Id_General_Ok"));
        Assert.Equal("NoSuchText", StormLocalization.Get("NoSuchText"));
    }

    [Fact]
    public void BagMessagesChangeWhatTheBagAnswers()
    {
        LoadStaticData();
        GC_Show_ItemBagInfo_List_Msg full = new GC_Show_ItemBagInfo_List_Msg();
        full.bagType = BagDataCenter.Item;
        full.showItemBagList.Add(Item(11, 5001, 3));
        full.showItemBagList.Add(Item(12, 5002, 1));
        BagInfoGCHandler.GC_Show_ItemBagInfo_List(full);

        List<object[]> seen = new List<object[]>();
        // RequestData calls back at once with the current bag and keeps the callback for later
        // changes, as the count of 2 below shows.
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, objs => seen.Add(objs));
        Assert.Single(seen);
        Assert.Equal(3, BagDataCenter.GetItemNumByID(5001));

        GC_UpDate_ItemBagInfo_List_Msg update = new GC_UpDate_ItemBagInfo_List_Msg();
        update.bagType = BagDataCenter.Item;
        update.updateItemBagList.Add(Item(11, 5001, 7));
        // A count of 0 removes item 5002 and the new key 13 adds 5003, so the bag ends with keys
        // 11 and 13.
        update.updateItemBagList.Add(Item(12, 5002, 0));
        update.updateItemBagList.Add(Item(13, 5003, 2));
        BagInfoGCHandler.GC_UpDate_ItemBagInfo_List(update);

        Assert.Equal(2, seen.Count);
        Assert.Equal(7, BagDataCenter.GetItemNumByID(5001));
        Assert.Null(BagDataCenter.GetItemByID(5002));
        Assert.Equal(13, BagDataCenter.GetItemByID(5003).itemBagInfo.key);
        Assert.Equal(2, BagDataCenter.GetItemsInBag().Count);
    }

    /// <summary>
    /// Builds a bag entry from its key, item id and count.
    /// </summary>
    static ItemBagInfo Item(long key, int itemId, int count)
    {
        ItemBagInfo info = new ItemBagInfo();
        info.key = key;
        info.itemId = itemId;
        info.count = count;
        return info;
    }
}
