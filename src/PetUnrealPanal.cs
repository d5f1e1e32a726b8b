/*
 * Lists pet appearance templates in a grid and lets the player unlock, apply or remove one. The
 * static ID list holds every template whose sacredType is not 1, and PetPanel calls SetUnrealList
 * to decide whether to open this panel. Each grid item shows whether its template is locked, owned
 * or currently applied, based on PetDataCenter's owned list and current ID. Clicking an item makes
 * it the selection that SetGodBeastInfo displays and ChangeBeastUnreal acts on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 圣兽幻化子物体
/// </summary>
public class PetUnrealItem : UISuperGridItemCtrl {

    /// <summary>
    /// 圣兽实例ID
    /// </summary>
    [HideInInspector]
    public int petID;

    [HideInInspector]
    public PetTemplateVO sacredVO;

    public UIImageCtrl petIcon;
    public GameObject lockObj;
    public GameObject unrealObj;

    public GameObject canLockObj;

    /// <summary>
    /// The grid's data object must be a boxed int template ID. An owned item that is also
    /// PetDataCenter.curUnrealID shows the applied marker, another owned item shows neither marker,
    /// and an unowned one shows the lock.
    /// </summary>
    public override void SetInfo(UISuperGridItemInfo data) {
        base.SetInfo(data);
        petID = (int)data.mDataBase;
        canLockObj.SetActive(false);
        sacredVO =  PetTemplateVODataCenter.GetTemplateVO(petID);
        petIcon.SetImage(sacredVO.headIcon);
        if (PetDataCenter.ownPetUnrealList.Contains(petID)) {
            if (petID == PetDataCenter.curUnrealID) {
                lockObj.SetActive(false);
                unrealObj.SetActive(true);
            } else {
                lockObj.SetActive(false);
                unrealObj.SetActive(false);
            }
        } else {
            lockObj.SetActive(true);
            unrealObj.SetActive(false);
        }
    }
}

/// <summary>
/// 圣兽幻化面板
/// </summary>
public class PetUnrealPanel : UIPanelCtrlBase {
    #region 成员
    #region 数据

    #endregion

    #region 公共数据

    /// <summary>
    /// 当前选择的御脉
    /// </summary>
    [HideInInspector]
    public int curUnrealBeastID;

    /// <summary>
    /// 当前选择的御脉子物体Index
    /// </summary>
    [HideInInspector]
    public int curSelectIndex;

    #endregion

    #region 逻辑

    //模型显示需要的数据
    PetTemplateVO petVO;
    #endregion

    #region UI 面板对象

    public UILabel unrealBeastName;
    public UIIconCtrl unrealBeastIcon;
    public UILabel unrealItemCount;

    public GameObject unrealBeastPrefab;

    public UISuperGrid unrealBeastGrid;

    /// <summary>
    /// 当前幻化状态
    /// </summary>
    public UILabel unrealConditionLabel;

    /// <summary>
    /// 花费信息
    /// </summary>
    public GameObject costInfoGroup;
    public GameObject unLockObj;
    public GameObject notUnLockObj;
    public GameObject curUnrealObj;
    public UILabel unlockAutoLabel;
    public UILabel petAttrDes;

    #endregion

    #endregion

    //圣兽ID
    private static List<int> sacredIDList = new List<int>();

    private static PetUnrealPanel instance;

    public static PetUnrealPanel Instance {
        get {
            return instance;
        }
    }

    /// <summary>
    /// Selects the first listed ID by default, but the details appear only once the BeastData
    /// callback runs InitData.
    /// </summary>
    protected override void _OnOpen(params object[] obj) {
        base._OnOpen(obj);
        instance = this;
        SetUnrealList();
        unrealBeastGrid.ClearObjList();
        unrealBeastGrid.SetInfoList(sacredIDList, unrealBeastPrefab,false,true);
        // The grid calls the method by this name string, so renaming ClickBeastUnrealItem requires
        // changing the string too.
        unrealBeastGrid.SetCallBackFunction(gameObject, "ClickBeastUnrealItem");
        if (sacredIDList.Count > 0) {
            curUnrealBeastID = sacredIDList[0];
        }
        DynamicDataCenter.RequestData(EmDataType.BeastData,ReceiveGodBeastData);
    }

    /// <summary>
    /// Clears and refills the same static list and returns it, so any caller holding the list sees
    /// later rebuilds.
    /// </summary>
    public static List<int> SetUnrealList() {
        sacredIDList.Clear();
        //圣兽幻化列表  可显示的，可幻化的圣兽
        for (int i = 0; i < PetTemplateVODataCenter.instance.array.Length; i++) {
            var vo = PetTemplateVODataCenter.instance.array[i];
            if (vo.sacredType != 1) {
                sacredIDList.Add(vo.ID);
            }
        }
        return sacredIDList;
    }

    private void ReceiveGodBeastData(params object[] objs) {
        InitData();
    }

    protected override void _OnClose() {
        base._OnClose();
        DisplayModelManager.Release();
    }


    /// <summary>
    /// Refills the grid after data arrives so each item's locked or applied state matches the
    /// current data.
    /// </summary>
    private void InitData() {

        PetTemplateVO petVO = PetTemplateVODataCenter.GetTemplateVO(curUnrealBeastID);
        SetGodBeastInfo(petVO);
        unrealBeastGrid.SetInfoList(sacredIDList, unrealBeastPrefab, false, true);
    }

    private void ClickBeastUnrealItem(PetUnrealItem unrealItem) {
        curUnrealBeastID = unrealItem.petID;
        SetGodBeastInfo(unrealItem.sacredVO);
    }

    protected override void _OnResume() {
        base._OnResume();
        if (petVO != null) {
            DisplayModelManager.ShowModel(petVO.model, false, EmModelDisplayType.PetModelDisplayInfo);
        }
    }

    /// <summary>
    /// 设置圣兽幻化信息
    /// </summary>
    private void SetGodBeastInfo(PetTemplateVO tempVO) {
        SetUnrealCondition(curUnrealBeastID);
        petVO = tempVO;
        unrealBeastName.text = tempVO.sacredName;
        unrealBeastIcon.SetInfo(tempVO.parameter1, EItemType.NormalItem, tempVO.parameter2);
        DisplayModelManager.ShowModel(tempVO.model, false, EmModelDisplayType.PetModelDisplayInfo);

        if (BagDataCenter.GetItemByID(tempVO.parameter1) != null) {
            unrealItemCount.text = tempVO.parameter2 + "/" + BagDataCenter.GetItemByID(tempVO.parameter1).itemBagInfo.count;
        } else {
            unrealItemCount.text = tempVO.parameter2 + "/" + 0;
        }

        if (tempVO.unlock == 1) {
            costInfoGroup.transform.parent.gameObject.SetActive(true);
            unlockAutoLabel.gameObject.SetActive(false);
        } else {
            costInfoGroup.transform.parent.gameObject.SetActive(false);
            unlockAutoLabel.gameObject.SetActive(true);
            int id = tempVO.parameter1;
            tempVO = PetTemplateVODataCenter.GetTemplateVO(id);
            unlockAutoLabel.text = string.Format(StormLocalization.Get("Pet_Unreal_UnlockLevel"), tempVO.sacredLv);
        }
    }

    /// <summary>
    /// 设置位面是否解锁状态；
    /// </summary>
    /// <param name="tempID"></param>
    public void SetUnrealCondition(int tempID) {
        unLockObj.SetActive(false);
        if (PetDataCenter.ownPetUnrealList.Contains(tempID)) {
            if (tempID == PetDataCenter.curUnrealID) {
                unrealConditionLabel.text = StormLocalization.Get("pet_remove_Unreal");
                costInfoGroup.SetActive(false);
                curUnrealObj.SetActive(true);
                notUnLockObj.SetActive(false);
            } else {
                unrealConditionLabel.text = StormLocalization.Get("pet_Unreal");
                costInfoGroup.SetActive(false);
                notUnLockObj.SetActive(false);
                curUnrealObj.SetActive(false);
            }
        } else {
            unrealConditionLabel.text = StormLocalization.Get("pet_NotUnlock");
            costInfoGroup.SetActive(true);
            notUnLockObj.SetActive(true);
            curUnrealObj.SetActive(false);
        }
    }

    /// <summary>
    /// The applied form sends ID 0, which removes it, and another owned form sends its own ID. An
    /// unowned form is unlocked when the bag holds enough of the cost item, for example 5 of 5
    /// needed, or the material source panel opens.
    /// </summary>
    public void ChangeBeastUnreal() {
        if (PetDataCenter.ownPetUnrealList.Contains(curUnrealBeastID)) {
            if (curUnrealBeastID == PetDataCenter.curUnrealID) {
                PetCGMessage.CG_Pet_Change_Dress(0, true);
            } else {
                PetCGMessage.CG_Pet_Change_Dress(curUnrealBeastID, true);
            }
        } else {
            PetTemplateVO templateVO = PetTemplateVODataCenter.GetTemplateVO(curUnrealBeastID);
            ItemDataInfo itemDataInfo = BagDataCenter.GetItemByID(templateVO.parameter1);
            int itemCount = (itemDataInfo == null) ? 0 : itemDataInfo.itemBagInfo.count;
            if (itemCount >= templateVO.parameter2) {
                PetCGMessage.CG_Pet_Unlock_Dress(curUnrealBeastID, true);
            } else {
                //消耗品来源界面
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", templateVO.parameter1, EItemType.NormalItem);
            }
        }
    }
}
