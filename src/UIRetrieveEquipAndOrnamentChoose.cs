/*
 * Single-choice item picker used by the equipment rebirth tab. Open shows the given list in the
 * grid. OnItemCheckClick keeps at most one item checked and refuses items flagged Equip or
 * Ornament. OnConfirmClick passes that one item to the handler's UIRetrieveTab, then Close returns
 * to the main retrieve panel. The chosen ItemInfo and its row are kept between clicks so the
 * previous choice can be unchecked.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRetrieveEquipAndOrnamentChoose : MonoBehaviour {
    public UIRetrievePanel retrievePanel;
    public UISuperGrid grid;
    public GameObject equipPerfab;
    public UILabel promptLabel;

    /// <summary>
    /// The selected item that confirm sends back; Close resets it to null.
    /// </summary>
    private ItemInfo chooseItem;
    private GameObject handler;
    //当前check的item;
    private UIChooseEquipItem curCheckItem;

    public void Open(List<ItemInfo> equipList, GameObject handler) {
        this.gameObject.SetActive(true);
        this.handler = handler;
        RefreshData(equipList, equipPerfab);
    }
    public void Close() {
        this.gameObject.SetActive(false);
        grid.ClearObjList();
        chooseItem = null;

        retrievePanel.ShowMainPanel();
    }
    private void RefreshData(List<ItemInfo> list, GameObject perfab) {
        grid.ClearObjList();
        if (null == list || list.Count == 0) {
            promptLabel.gameObject.SetActive(true);
            return;
        }
        promptLabel.gameObject.SetActive(false);
        grid.SetInfoList<ItemInfo>(list, perfab, false, true);
        // The callback name passed here is empty; selection reaches this class through
        // OnItemCheckClick.
        grid.SetCallBackFunction(this.gameObject, string.Empty);
    }

    /// <summary>
    /// 通用ItemCheck回调
    /// </summary>
    /// <param name="chooseItemDetail"></param>
    public void OnItemCheckClick(UIChooseEquipItem chooseItemDetail) {
        // The data flag and the toggle are both reset so that the row and the list stay in
        // agreement, and a tip explains the refusal.
        if (chooseItemDetail.itemInfo.equipType == ItemInfo.EquipType.Equip) {
            chooseItemDetail.itemInfo.isCheck = false;
            chooseItemDetail.toggle.value = false;
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Retreve_equipHasHero_prompt_reborn"), string.Empty), true);
            return;
        }
        if (chooseItemDetail.itemInfo.equipType == ItemInfo.EquipType.Ornament) {
            chooseItemDetail.itemInfo.isCheck = false;
            chooseItemDetail.toggle.value = false;
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Retreve_ornamentHasHero_prompt_reborn"), string.Empty), true);
            return;
        }

        // Clicking a different row unchecks the previous one, which makes the choice exclusive.
        if (curCheckItem != null && curCheckItem != chooseItemDetail) {
            curCheckItem.itemInfo.isCheck = false;
            curCheckItem.toggle.value = false;
        }

        if (chooseItem != null) {
            chooseItem.isCheck = false;
            chooseItem = null;
        }

        curCheckItem = chooseItemDetail;
        chooseItem = curCheckItem.itemInfo;
    }

    public void OnConfirmClick() {
        if (null != handler) {
            List<ItemInfo> chooseList = new List<ItemInfo>();
            // The list always holds exactly one entry, whatever chooseItem currently is.
            chooseList.Add(chooseItem);

            UIRetrieveTab tab = handler.GetComponent<UIRetrieveTab>();
            tab.ChooseCallback(chooseList);
        }
        // Close runs even when there is no handler, so the panel always hides and the main panel
        // is shown.
        this.Close();
    }
}
