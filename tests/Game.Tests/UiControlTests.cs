/*
 * Drives the project's UI controls the way panels do and checks what they show. The dropdown
 * builds one item per entry of LoginManager.everLoginAccountLst and copies a clicked item's name
 * into its input. The tab control marks and disables the clicked tab and reports it to its handler
 * object. The award icon resolves a reward through the shipped image table to a sprite in an atlas
 * registered in AtlasCenter. These tests use StaticDataFixture so that the table lookups have
 * data.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The project's own controls as the panels drive them; the icon goes through the shipped tables.
public class UiControlTests : IClassFixture<StaticDataFixture>
{
    // Counts the tab callbacks that the handler object gets beside its panel.
    class TabCalls : MonoBehaviour
    {
        /// <summary>
        /// Holds one index for each callback received, in arrival order.
        /// </summary>
        public List<int> selected = new List<int>();

        /// <summary>
        /// Nothing here calls this private method, so it is reached by name on the handler object.
        /// </summary>
        void OnTabSelected(int index) => selected.Add(index);
    }

    public UiControlTests(StaticDataFixture fixture)
    {
    }

    [Fact]
    public void GridMakesAnItemPerDatumAndHandsTheClickedOneOn()
    {
        GameObject itemPrefab = PlayerLoopHost.Spawn("AccountItem", typeof(UIItemChooseAccount));
        // The spacing is set on the prefab so that every clone inherits it.
        itemPrefab.GetComponent<UIItemChooseAccount>().cellHeight = 40f;
        UIDropDownChooseList dropDown = PlayerLoopHost.Spawn("DropDown", typeof(UIDropDownChooseList)).GetComponent<UIDropDownChooseList>();
        dropDown.prefabDownItem = itemPrefab;
        // The static account list is the grid's only source, so it must be set before the refresh.
        LoginManager.everLoginAccountLst = new List<string> { "alice", "bob", "carol" };

        dropDown.RefreshItemList(true);

        List<GameObject> items = dropDown.gridDownList.itemObjList;
        Assert.Equal(3, items.Count);
        Assert.Equal(new[] { "alice", "bob", "carol" }, items.ConvertAll(i => i.GetComponent<UIItemChooseAccount>().lblAccountName.text));
        // Each later item sits below the one before it.
        Assert.True(items[1].transform.localPosition.y < items[0].transform.localPosition.y);

        // "OnClick" is sent as a message, which is the same path a real click takes.
        items[1].SendMessage("OnClick");

        Assert.Equal("bob", dropDown.inputAccount.value);
    }

    [Fact]
    public void TabControlSelectsTheClickedTabAndCallsBackOnce()
    {
        GameObject panelObject = PlayerLoopHost.Spawn("BindAccountPanel", typeof(UIBindAccountRegistpanel), typeof(TabCalls));
        // This fills the panel's unset references, such as its two sub-panels, so that the tab
        // switch has objects to toggle.
        PlayerLoopHost.FillEmptyFields(panelObject);
        UIBindAccountRegistpanel panel = panelObject.GetComponent<UIBindAccountRegistpanel>();
        UITabCtrl tabs = PlayerLoopHost.Spawn("Tabs", typeof(UITabCtrl)).GetComponent<UITabCtrl>();
        tabs.handleObject = panelObject;
        tabs.cellList = new List<UIButton>();
        for (int i = 0; i < 2; i++)
        {
            tabs.cellList.Add(PlayerLoopHost.Spawn("Tab" + i, typeof(UIButton)).GetComponent<UIButton>());
        }
        // One frame is stepped before the click so that the controls have run their frame setup.
        PlayerLoopHost.Frame(0.02f);

        tabs.cellList[1].SendMessage("OnClick");

        Assert.Equal(1, tabs.curSelect);
        // Exactly one entry means the single click produced one callback, not one from each tab.
        Assert.Equal(new List<int> { 1 }, panelObject.GetComponent<TabCalls>().selected);
        Assert.True(panel.phoneRegistPanel.gameObject.activeSelf);
        Assert.False(panel.normalRegistPanel.gameObject.activeSelf);
        // The selected tab's button is disabled while the other tab's button stays clickable.
        Assert.False(tabs.cellList[1].isEnabled);
        Assert.True(tabs.cellList[0].isEnabled);
    }

    [Fact]
    public void IconShowsTheRewardItemsPictureAndCount()
    {
        // The atlas the image table names, as AtlasCenter keeps it once loaded.
        AtlasCenter atlases = PlayerLoopHost.Spawn("AtlasTextureCenter", typeof(AtlasCenter)).GetComponent<AtlasCenter>();
        GameObject itemIcons = PlayerLoopHost.Spawn("ItemIcon", typeof(UIAtlas));
        // The key must match the atlasName that the image table gives for the icon.
        atlases.atlasDict["ItemIcon"] = itemIcons;
        GameObject awardObject = PlayerLoopHost.Spawn("Award", typeof(UIIconCtrl), typeof(AwardCtrl));
        PlayerLoopHost.FillEmptyFields(awardObject);
        AwardCtrl award = awardObject.GetComponent<AwardCtrl>();

        // A silver reward with rewardId 0 resolves to image id 9200001.
        award.SetRewardData(new RewardData { rewardKind = (int)EItemType.Silver, rewardId = 0, rewardCount = 1500 });

        UIIconCtrl icon = award.IconCtrl;
        Assert.Equal("coin_1", icon.iconImg.uiSprite.spriteName);
        Assert.Same(itemIcons.GetComponent<UIAtlas>(), icon.iconImg.uiSprite.atlas);
        // The count is shown as plain digits, so 1500 becomes "1500" with no separators.
        Assert.Equal("1500", icon.lblNumber.text);
        Assert.Equal(9200001, icon.iconImg.myImageId);
    }
}
