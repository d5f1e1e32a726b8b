/*
 * Multi-choice picker for equipment splitting. Open shows the list and stores a cap.
 * OnItemCheckClick refuses items flagged Equip and undoes any check that would push the checked
 * count past maxNum. OnConfirmClick gathers every checked ItemInfo and passes them to the
 * handler's UIRetrieveEquipSplitPanel. Check state lives on the ItemInfo objects themselves, so it
 * is still set in the caller's list after Close.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRetrieveEquipChoose : MonoBehaviour {

    public UIRetrievePanel retrievePanel;
    public UISuperGrid grid;
    public GameObject euqipPerfab;
    public UILabel promptLabel;

    private GameObject handler;

    /// <summary>
    /// Upper bound on checked items; Open defaults it to 6.
    /// </summary>
    private int maxNum;

    private List<ItemInfo> equipList;

    public void Open(List<ItemInfo> equipList, GameObject handler, int maxNum = 6) {
        this.gameObject.SetActive(true);
        this.equipList = equipList;
        this.handler = handler;
        this.maxNum = maxNum;
        RefreshData(equipList, euqipPerfab, "OnEquipItemClick");
    }
    public void Close() {
        this.gameObject.SetActive(false);
        grid.ClearObjList();

        retrievePanel.ShowMainPanel();
    }

    private void RefreshData(List<ItemInfo> list, GameObject perfab, string clickFunc) {
        grid.ClearObjList();
        if (null == list || list.Count == 0) {
            promptLabel.gameObject.SetActive(true);
            return;
        }
        promptLabel.gameObject.SetActive(false);
        grid.SetInfoList<ItemInfo>(list, perfab, false, true);
        grid.SetCallBackFunction(this.gameObject, clickFunc);
    }
    private void OnEquipItemClick(UIChooseEquipItem equipItem) {

    }

    public void OnConfirmClick() {
        if (null != handler) {
            List<ItemInfo> chooseList = new List<ItemInfo>();
            // Walks the whole list rather than the grid rows, so the result keeps list order.
            foreach (ItemInfo itemInfo in equipList) {
                if (itemInfo.isCheck) {
                    chooseList.Add(itemInfo);
                }
            }
            UIRetrieveEquipSplitPanel tab = handler.GetComponent<UIRetrieveEquipSplitPanel>();
            tab.ChooseCallback(chooseList);
        }
        this.Close();
    }


    public void OnItemCheckClick(UIChooseEquipItem chooseItem) {
        if (chooseItem.itemInfo.equipType == ItemInfo.EquipType.Equip) {
            chooseItem.itemInfo.isCheck = false;
            chooseItem.toggle.value = false;
            UIPopTipsManager.PopText(StormLocalization.Get("BagEquipCanNotSplit"));
            return;
        }
        // Unchecking needs no limit test, so it returns early.
        if (!chooseItem.itemInfo.isCheck) {
            return;
        }
        // The count includes the item just checked. For example, with maxNum 6 and six items
        // already checked, a new check makes num 7, so it is undone and a tip is shown.
        int num = 0;
        foreach (ItemInfo info in equipList) {
            if (info.isCheck) {
                num++;
            }
        }
        if (num > maxNum) {
            UIPopTipsManager.PopText(StormLocalization.Get("Retrieve_max_num"));
            chooseItem.itemInfo.isCheck = false;
            chooseItem.toggle.value = false;
        }
    }
}
