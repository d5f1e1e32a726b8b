using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Single-choice hero picker inside the retrieve panel. Open fills the grid, and check clicks keep
/// at most one hero selected while refusing formation heroes. Confirm passes the chosen hero, as a
/// one-item list, to the UIRetrieveHeroRebronPanel on handler. Closing always returns to the
/// retrieve main panel.
/// </summary>
public class UIretrieveHeroChoose : MonoBehaviour {
    public UIRetrievePanel retrievePanel;
    public UISuperGrid grid;
    public GameObject heroPerfab;
    public UILabel promptLabel;
    List<ItemInfo> heroList;
    ItemInfo chooseItem;
    GameObject handler;
    UIChooseHeroItem curCheckItem = null;
    public void Open(List<ItemInfo> heroList, GameObject handler) {
        gameObject.SetActive(true);
        this.heroList = heroList;
        this.handler = handler;
        RefreshData(this.heroList, heroPerfab, "OnheroItemClick");
    }
    public void Close() {
        gameObject.SetActive(false);
        grid.ClearObjList();
        chooseItem = null;
        retrievePanel.ShowMainPanel();
    }
    void RefreshData(List<ItemInfo> list, GameObject perfab, string clickFunc) {
        grid.ClearObjList();
        // A null or empty list shows the prompt label and leaves the grid cleared.
        if (list == null || list.Count == 0) {
            promptLabel.gameObject.SetActive(true);
            return;
        }
        promptLabel.gameObject.SetActive(false);
        grid.SetInfoList(list, perfab);
        grid.SetCallBackFunction(gameObject, clickFunc);
    }
    void OnheroItemClick(UIChooseHeroItem heroItem) {
        TDDebug.LogUI("OnheroItemClick");
    }
    public void OnItemCheckClick(UIChooseHeroItem chooseItem) {
        // A formation hero is unchecked at once with a tip, and any earlier choice stays selected.
        if (chooseItem.itemInfo.heroType == ItemInfo.HeroType.Formation) {
            chooseItem.itemInfo.isCheck = false;
            chooseItem.toggle.value = false;
            UIPopTipsManager.PopText(StormLocalization.Get("Retreve_pvphero_prompt_reborn"), true);
            return;
        }
        // Unchecking the earlier item keeps the choice single; clicking the same item again keeps
        // it chosen.
        if (curCheckItem != null && curCheckItem != chooseItem) {
            curCheckItem.itemInfo.isCheck = false;
            curCheckItem.toggle.value = false;
        }
        curCheckItem = chooseItem;
        this.chooseItem = curCheckItem.itemInfo;
    }
    public void OnConfirmClick() {
        // Without a handler or a choice nothing is sent, but the picker still closes.
        if (null != handler && chooseItem != null) {
            List<ItemInfo> chooseList = new List<ItemInfo>();
            chooseList.Add(chooseItem);
            UIRetrieveHeroRebronPanel chooseParent = handler.GetComponent<UIRetrieveHeroRebronPanel>();
            chooseParent.ChooseCallback(chooseList);
        }
        Close();
    }
}
