/*
 * Two-tab picker for hero splitting: tab 0 lists heroes and tab 1 lists hero fragments, each in
 * its own grid. Checks on both lists count against one shared maxNum, and entries typed Formation
 * or UnSplit are refused. The last accepted check becomes curCheckItem. The add, less and max
 * buttons change its count within 1 to maxCount and mirror the count to the row's label and to
 * itemNumLabel. Confirm collects the checked items from both lists and passes them to the
 * handler's UIRetrieveHeroSplitPanel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRetrieveHeroAndFragmentChoose : MonoBehaviour {

    public UIRetrievePanel retrievePanel;

    //两个Grid
    public UISuperGrid heroGrid;
    public UISuperGrid fragmentGrid;
    public GameObject heroPerfab;
    public GameObject heroFragmentPerfab;

    public UILabel itemNumLabel;
    public GameObject adjustNum;
    public GameObject heroContent;
    public GameObject fragmentContent;
    public UIAnimTabCtrl tabctrl;
    public UILabel promptLabel;

    private List<ItemInfo> heroList;
    private List<ItemInfo> heroFragmentList;

    private GameObject handler;
    private int maxNum;

    //当前check的fragment
    private UIChooseHeroItem curCheckItem;

    public void Open(List<ItemInfo> heroList, List<ItemInfo> heroFragmentList, GameObject handler, int maxNum = 6) {
        this.gameObject.SetActive(true);
        this.heroList = heroList;
        this.heroFragmentList = heroFragmentList;
        this.handler = handler;
        this.maxNum = maxNum;
        tabctrl.SelectTab(0);
        // itemNumLabel is optional, so every write to it is guarded.
        if (null != itemNumLabel) {
            itemNumLabel.text = "0";
        }
    }
    public void Close() {
        this.gameObject.SetActive(false);
        retrievePanel.ShowMainPanel();
    }

    //里面有两个Grid分别判断
    public void OnTabSelected(int selectedId) {
        // Each tab shows its own content object and hides the other's, then fills its grid. Any
        // other id leaves the display as it is.
        switch (selectedId) {
            case 0:
                heroContent.SetActive(true);
                fragmentContent.SetActive(false);
                RefreshData(heroGrid, heroList, heroPerfab, "OnheroItemClick");
                break;
            case 1:
                fragmentContent.SetActive(true);
                heroContent.SetActive(false);
                RefreshData(fragmentGrid, heroFragmentList, heroFragmentPerfab, "OnheroFragmentItemClick");
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Both tabs share one promptLabel, which is shown whenever the selected list is empty.
    /// </summary>
    private void RefreshData(UISuperGrid grid, List<ItemInfo> list, GameObject perfab, string clickFunc) {
        if (null == list || list.Count == 0) {
            grid.ClearObjList();
            promptLabel.gameObject.SetActive(true);
            return;
        }
        promptLabel.gameObject.SetActive(false);
        grid.SetInfoList<ItemInfo>(list, perfab, false, true);
        grid.SetCallBackFunction(this.gameObject, clickFunc);
    }
    private void OnheroItemClick() {

    }
	
    private void OnheroFragmentItemClick() {

    }

    public void OnConfirmClick() {
        if (null != handler) {

            List<ItemInfo> chooseList = new List<ItemInfo>();
            // Heroes come first, then fragments, each in list order.
            foreach (ItemInfo itemInfo in heroList) {
                if (itemInfo.isCheck) {
                    chooseList.Add(itemInfo);
                }
            }
            foreach (ItemInfo itemInfo in heroFragmentList) {
                if (itemInfo.isCheck) {
                    chooseList.Add(itemInfo);
                }
            }

            UIRetrieveHeroSplitPanel tab = handler.GetComponent<UIRetrieveHeroSplitPanel>();
            tab.ChooseCallback(chooseList);
        }
        this.Close();
    }

    /// <summary>
    /// 通用ItemCheck回调
    /// </summary>
    /// <param name="chooseItem"></param>
    public void OnItemCheckClick(UIChooseHeroItem chooseItem) {
        if (chooseItem.itemInfo.heroType == ItemInfo.HeroType.Formation) {
            chooseItem.itemInfo.isCheck = false;
            chooseItem.toggle.value = false;
            UIPopTipsManager.PopText(StormLocalization.Get("Retreve_pvphero_prompt"));
            return;
        }
        if (chooseItem.itemInfo.heroType == ItemInfo.HeroType.UnSplit) {
            chooseItem.itemInfo.isCheck = false;
            chooseItem.toggle.value = false;
            UIPopTipsManager.PopText(StormLocalization.Get("Retreve_unsplithero_prompt"));
            return;
        }

        if (!chooseItem.itemInfo.isCheck) {
            return;
        }
        //总数量不能超出，这里单独处理下
        int num = 0;
        foreach (ItemInfo info in heroList) {
            if (info.isCheck) {
                num++;
            }
        }
        foreach (ItemInfo info in heroFragmentList) {
            if (info.isCheck) {
                num++;
            }
        }
        if (num > maxNum) {
            UIPopTipsManager.PopText(StormLocalization.Get("Retrieve_max_num"));
            chooseItem.itemInfo.isCheck = false;
            chooseItem.toggle.value = false;
        } else {
            // Only an accepted check changes curCheckItem; unchecking leaves it pointing at the
            // previous row.
            curCheckItem = chooseItem;
            UpdataItemNum(curCheckItem.itemInfo.count);
        }
    }

    public void OnAddClick() {
        if (curCheckItem == null) {
            return;
        }
        // Stepping past the maximum is clamped: a count of 5 with maxCount 5 goes to 6, then back
        // to 5.
        curCheckItem.itemInfo.count++;
        if (curCheckItem.itemInfo.count > curCheckItem.itemInfo.maxCount) {
            curCheckItem.itemInfo.count = curCheckItem.itemInfo.maxCount;
        }
        UpdataItemNum(curCheckItem.itemInfo.count);
    }

    public void OnLessClick() {
        if (curCheckItem == null) {
            return;
        }
        curCheckItem.itemInfo.count--;
        // The count never drops below 1.
        if (curCheckItem.itemInfo.count < 1) {
            curCheckItem.itemInfo.count = 1;
        }
        UpdataItemNum(curCheckItem.itemInfo.count);
    }

    public void OnMaxClick() {
        if (curCheckItem == null) {
            return;
        }
        curCheckItem.itemInfo.count = curCheckItem.itemInfo.maxCount;
        UpdataItemNum(curCheckItem.itemInfo.count);
    }

    private void UpdataItemNum(int num) {
        // Callers check that curCheckItem is not null before calling.
        curCheckItem.num.text = num.ToString();
        if (null != itemNumLabel) {
            itemNumLabel.text = num.ToString();
        }
    }
}
