/*
 * Runs the equipment refining panel. The player picks an equipment and pays stones, plus gold or
 * diamonds for two of the options, to roll pending values on four attributes. The player can then
 * save those values, and once all four reach their limits the equipment can be promoted to the
 * next stage. OnOpen resets the view, renders the chosen or first refinable equipment and
 * registers UpdateShowEquipUI and UpdatePlayerMoneyInfo with DynamicDataCenter; OnClose removes
 * them. Refine, save and promote only send EquipCGMessage requests, and the screen changes when a
 * data callback re-renders it. Auto refine is an Update loop that waits for UpdateShowEquipUI to
 * clear isWaitingResult before each next step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIEquipRefiningPanel : MonoBehaviour
{
    /// <summary>
    /// UpdateShowEquipUI resets the counter to this value after every data callback, so Update
    /// counts 2 to 1 on one frame and 1 to 0 on the next, and AutoRefine runs on that second frame.
    /// </summary>
    private const int AUTO_REFINE_INTERVAL = 2;     // 每2帧检查一次是否须要进行下一次自动洗练

    public EquipRefineSucessDlg refineSuccessDlg;
    public UILabel lblEquipAndHeroName;
    public GameObject btnPreEquip;
    public GameObject btnNextEquip;
    public UILabel lblCanContinueRefineLev;
    public UILabel lblCanLevelUpLev;
    public UITabCtrl tabCtrl;

    #region 装备信息
    public UIImageCtrl equipImg;
    public UISprite equipQuality;
    public UILabel lblEnhanceLev;
    public UILabel lblStarLev;
    public UILabel lblRefineTimes;
    #endregion

    #region 装备进阶信息
    public UIImageCtrl equipAdvanceImg;
    public UISprite equipAdvanceQuality;
    public UILabel equipAdvanceEnhanceLvl;
    public UILabel equipAdvanceStarLvl;
    public UILabel equipAdvanceName;
    #endregion

    #region  满级状态的装备信息
    public UIImageCtrl equipFullImg;
    public UISprite equipFullQuality;
    public UILabel equipFullEnhanceLvl;
    public UILabel equipFullStarLvl;
    public UILabel equipFullName;
    #endregion

    public UILabel lblOwnRefineStoneNum;
    public UILabel lblConsumeRefineStoneNum1;
    public UILabel lblConsumeRefineStoneNum2;
    public UILabel lblConsumeTongQian2;
    public UILabel lblConsumeRefineStoneNum3;
    public UILabel lblConsumeYuanBao3;
    public UIButton3 btnRefine;
    public UIButton3 btnSaveRefineAtt;
    public UIButton3 btnAutoRefine;
    public GameObject objChooseRefineArrowUp;
    public GameObject objChooseRefineArrowDown;

    // 升级材料1
    public GameObject objConsumeMaterial1;
    public UIImageCtrl upConsumeMaterial1;
    public UILabel upConsumeMaterialNum1;
    public UISprite upMaterialGrade1;
    /// <summary>
    /// Owned count of the first promotion material, written by SetConsumeMaterialItemInfo and later
    /// read by OnBtnUpLevelClicked as the gate for promotion. For item types that the switch does
    /// not handle, it keeps its earlier value.
    /// </summary>
    public Int64 objConsumeMaterial1Count = 0;

    // 升级按钮
    public UIButton3 upLevelBtn;

    // 升级材料2
    public GameObject objConsumeMaterial2;
    public UIImageCtrl upConsumeMaterial2;
    public UILabel upConsumeMaterialNum2;
    public UISprite upMaterialGrade2;

    // 洗炼次数选择
    public GameObject objChooseRefineTimes;

    // 四条属性的信息
    public List<ItemEquipRefiningAtt> refineAtts;
    // 刷新属性
    public GameObject objRefineAtt;
    // 升级
    public GameObject objRefineUpLevel;
    // 已经满级
    public GameObject objFullLevel;
    // 刷新属性的提示信息
    public UILabel objRefineCanUpNotice;

    public UIEquipRefineTimeItem refine1TimesItem;
    public UIEquipRefineTimeItem refine5TimesItem;
    public UIEquipRefineTimeItem refine10TimesItem;

    public GameObject objectRefineBtn;

    /// <summary>
    /// Multiplier applied to every cost. Only SetRefineTimes writes it, and its callers pass 1, 5
    /// or 10.
    /// </summary>
    private int refineTimes;
    private SuccinctIDTemplateVO consumeTempVO1;
    private SuccinctIDTemplateVO consumeTempVO2;
    private SuccinctIDTemplateVO consumeTempVO3;
    /// <summary>
    /// Values 1 to 3 pick consumeTempVO1 to consumeTempVO3 in Refine. OnTabSelected sets it to the
    /// zero-based tab index plus one.
    /// </summary>
    private int curSelectType = 1;      // 洗练类型
    /// <summary>
    /// Position of equipDataInfo in dataInfoList. It is -1 when the equipment is not in the list,
    /// because UpdateShowEquipUI fills it with IndexOf.
    /// </summary>
    private int curEquipIndex = -1;
    /// <summary>
    /// Refine state of the shown equipment. The render path and AutoRefine read equipFinishSuccinct
    /// (saved values and stage) and equipCurSuccinct (pending rolled values).
    /// </summary>
    private EquipRefineInfo attData;
    [HideInInspector]
    public EquipDataInfo equipDataInfo = null;
    [HideInInspector]
    public SuccinctTemplateVO succinctTempVO = null;
    [HideInInspector]
    public PromotionTemplateVO promotionTempVO = null;
    /// <summary>
    /// Counted in SetConsumeSelfEquipUI and compared with promotionTempVO.equipNum by both
    /// promotion click handlers.
    /// </summary>
    private int upLevEquipConsumeSuitNum = 0;       // 升级消耗的装备数量
    /// <summary>
    /// Only assigned in SetConsumeSelfEquipUI when owned copies are below the required number. The
    /// promotion handlers read it only in that same short case.
    /// </summary>
    private CommonItemInfoBundle replaceUpItembundle;

    // VO缓存
    private bool refineAttIsFull;
    private bool refineAttIsUpHalf;
    private advanceTemplateVO advanceTempDataNext;
    private advanceTemplateVO advanceTempDataCur;

    /// <summary>
    /// Owned count of the item named by consumeTempVO1.itemID1. SetRefineTimes and Refine compare
    /// it against the stone cost of all three refine types.
    /// </summary>
    int ownRefineStoneNum = 0;
    private List<EquipDataInfo> dataInfoList;

    //---------->  自动洗练 相关
    private bool isValue1ReachMax = false;
    private bool isValue2ReachMax = false;
    private bool isValue3ReachMax = false;
    private bool isValue4ReachMax = false;

    private bool isAutoRefine = false;      // 正在自动洗练中
    private bool isWaitingResult = false;   // 正在等待服务器消息
    private int autoRefineCounter;          // 每隔 AUTO_REFINE_INTERVAL=2 次检查一次是否须要进行下一次自动洗练
    private int autoRefineTimes = 0;        // 自动洗练的次数

    private UILabel labelAutoRefine;        // 自动洗炼按钮上的字
    //<---------- 自动洗练 相关

    public GameObject prefabSuccessTips;    // 强化成功提示tips预设

    public Transform tipsEndPoint;          // tips目标点


    /// <summary>
    /// 打开洗练面板
    /// </summary>
    /// <param name="equip"></param>
    public void OnOpen(EquipDataInfo equip = null)
    {
        // InitUI clears equipDataInfo, so the argument is assigned only after it.
        InitUI();

        objChooseRefineTimes.SetActive(false);

        refineSuccessDlg.gameObject.SetActive(false);

        gameObject.SetActive(true);

        if (equip == null)
        {
            // With no argument, this requires GetEquipCanRefine to hold at least one entry, since
            // it indexes [0] directly.
            equip = BagDataCenter.GetEquipCanRefine()[0];
        }

        equipDataInfo = equip;

        if (equipDataInfo != null)
        {
            // Renders from cached data straight away. The callbacks registered on the next line
            // re-render when fresh data arrives.
            SelectedEquipItemData(equipDataInfo);
        }

        RequestDataFromDataCenter(true);
        // This flag alone decides whether the refine button group is shown.
        if (FunctionOpenMgr.hideInReview)
        {
            objectRefineBtn.SetActive(false);
        }
        else
        {
            objectRefineBtn.SetActive(true);
        }
    }

    public void OnClose()
    {
        gameObject.SetActive(false);

        // Removes the exact delegates added in OnOpen, so data updates stop re-rendering a hidden
        // panel and stop feeding the auto refine loop.
        RequestDataFromDataCenter(false);

    }

    /// <summary>
    /// The three cost templates are loaded once and kept across openings. Everything tied to a
    /// particular equipment is cleared on each call.
    /// </summary>
    private void InitUI()
    {
        if (consumeTempVO1 == null)
            consumeTempVO1 = SuccinctIDTemplateVODataCenter.GetTemplateVO(1, true);

        if (consumeTempVO2 == null)
            consumeTempVO2 = SuccinctIDTemplateVODataCenter.GetTemplateVO(2, true);

        if (consumeTempVO3 == null)
            consumeTempVO3 = SuccinctIDTemplateVODataCenter.GetTemplateVO(3, true);

        attData = null;
        equipDataInfo = null;
        succinctTempVO = null;
        promotionTempVO = null;
        // Zeroing this before SetRefineTimes(1) paints the stone costs red until UpdateEquipInfo
        // counts the real stock.
        ownRefineStoneNum = 0;
        SetRefineTimes(1);
        curSelectType = 1;
        tabCtrl.SelectTab(0);
        objRefineAtt.SetActive(true);
        objFullLevel.SetActive(false);
        objRefineUpLevel.SetActive(false);

        foreach (var refAtt in refineAtts)
        {
            refAtt.gameObject.SetActive(false);
        }

        equipImg.gameObject.SetActive(false);
        lblStarLev.text = "0";

        btnSaveRefineAtt.gameObject.SetActive(false);
        btnRefine.gameObject.SetActive(true);

        // The auto refine button is shown only when Main.myIcon equals 1.
        if (Main.myIcon == 1)
        {
            btnAutoRefine.gameObject.SetActive(true);
        }
        else
        {
            btnAutoRefine.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 法宝已洗练完成的回调数据
    /// </summary>
    /// <param name="newData"></param>
    public void OrnamentRefineUped(EquipRefineInfo newData)
    {
        // The dialog gets its data before it is activated, so it never shows with stale content.
        refineSuccessDlg.SetData(newData);

        refineSuccessDlg.gameObject.SetActive(true);
    }

    /// <summary>
    /// 点击上一件
    /// </summary>
    public void OnPreEquipBtnClicked()
    {
        // Does nothing while curEquipIndex is 0 or -1. It needs dataInfoList, which
        // UpdateShowEquipUI builds.
        if (curEquipIndex > 0)
        {
            curEquipIndex--;
            equipDataInfo = dataInfoList[curEquipIndex];
            UpdateChangeEquipButtonState();
            UpdateShowEquipUI();
        }
    }

    /// <summary>
    /// 点击下一件
    /// </summary>
    public void OnNextEquipBtnClicked()
    {
        // If curEquipIndex is -1 and the list is not empty, this moves to index 0.
        if (curEquipIndex < dataInfoList.Count - 1)
        {
            curEquipIndex++;

            equipDataInfo = dataInfoList[curEquipIndex];
            UpdateChangeEquipButtonState();
            UpdateShowEquipUI();
        }
    }

    private void UpdateChangeEquipButtonState()
    {
        btnPreEquip.gameObject.SetActive(curEquipIndex > 0);
        btnNextEquip.gameObject.SetActive(curEquipIndex < dataInfoList.Count - 1);
    }

    public void CloseRefineTimesPanel()
    {
        objChooseRefineTimes.SetActive(false);
    }

    /// <summary>
    /// Sets the multiplier and recolours each cost label red when stock is short, green otherwise.
    /// For example, itemNum1 = 2 and times = 5 give a cost of 10, so owning 8 stones shows 10 in
    /// red. A times value other than 1, 5 or 10 leaves the previous text in lblRefineTimes.
    /// </summary>
    private void SetRefineTimes(int times)
    {
        refineTimes = times;

        if (times == 1)
            lblRefineTimes.text = StormLocalization.Get("EquipRefine_Use_OneTimes");
        else if (times == 5)
            lblRefineTimes.text = StormLocalization.Get("EquipRefine_Use_FiveTimes");
        else if (times == 10)
            lblRefineTimes.text = StormLocalization.Get("EquipRefine_Use_TenTimes");

        if (consumeTempVO1 != null)
        {
            lblConsumeRefineStoneNum1.text = (consumeTempVO1.itemNum1 * refineTimes).ToString();
            if (ownRefineStoneNum < consumeTempVO1.itemNum1 * refineTimes)
            {
                lblConsumeRefineStoneNum1.color = Color.red;
            }
            else
            {
                lblConsumeRefineStoneNum1.color = Color.green;
            }
        }

        if (consumeTempVO2 != null)
        {
            lblConsumeRefineStoneNum2.text = (consumeTempVO2.itemNum1 * refineTimes).ToString();
            if (ownRefineStoneNum < consumeTempVO2.itemNum1 * refineTimes)
            {
                lblConsumeRefineStoneNum2.color = Color.red;
            }
            else
            {
                lblConsumeRefineStoneNum2.color = Color.green;
            }

            lblConsumeTongQian2.text = (consumeTempVO2.itemNum2 * refineTimes).ToString();
            // Gold and diamonds are read live from RoleDataCenter each time, which is why
            // UpdatePlayerMoneyInfo calls this again.
            if (RoleDataCenter.roleInfoData.roleResBean.gold < consumeTempVO2.itemNum2 * refineTimes)
            {
                lblConsumeTongQian2.color = Color.red;
            }
            else
            {
                lblConsumeTongQian2.color = Color.green;
            }
        }

        if (consumeTempVO3 != null)
        {
            lblConsumeRefineStoneNum3.text = (consumeTempVO3.itemNum1 * refineTimes).ToString();
            if (ownRefineStoneNum < consumeTempVO3.itemNum1 * refineTimes)
            {
                lblConsumeRefineStoneNum3.color = Color.red;
            }
            else
            {
                lblConsumeRefineStoneNum3.color = Color.green;
            }

            lblConsumeYuanBao3.text = (consumeTempVO3.itemNum2 * refineTimes).ToString();
            if (RoleDataCenter.roleInfoData.roleResBean.diamond < consumeTempVO3.itemNum2 * refineTimes)
            {
                lblConsumeYuanBao3.color = Color.red;
            }
            else
            {
                lblConsumeYuanBao3.color = Color.green;
            }
        }
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            // Both refine data and slot item changes go to UpdateShowEquipUI, so every server
            // reply to a refine, save or promotion re-renders through it.
            DynamicDataCenter.RequestData(EmDataType.EQUIP_REFINE_DATA, UpdateShowEquipUI, true);
            DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, UpdateShowEquipUI, true);
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdatePlayerMoneyInfo, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, UpdateShowEquipUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, UpdateShowEquipUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdatePlayerMoneyInfo);
        }
    }

    /// <summary>
    /// Rebuilds and re-sorts the refinable list, finds the shown equipment in it and re-renders
    /// everything. Clearing isWaitingResult and resetting the counter at the end is what lets a
    /// running auto refine take its next step.
    /// </summary>
    private void UpdateShowEquipUI(params object[] objs)
    {
        dataInfoList = BagDataCenter.GetEquipCanRefine();  //以前只看装备是否有洗练属性 策划要求升级也能洗
        
        foreach (var item in dataInfoList)
        {
            item.UpdateSortValue();
        }
        dataInfoList.Sort(EquipDataInfo.EquipBagListSortFunc);

        // IndexOf returns -1 if the equipment has left the list. The previous button then hides,
        // and the next button shows whenever the list has any entry.
        curEquipIndex = dataInfoList.IndexOf(equipDataInfo);
        UpdateChangeEquipButtonState();

       SelectedEquipItemData(equipDataInfo);

        UpdateEquipInfo();
        UpdatePlayerMoneyInfo();

        isWaitingResult = false;
        autoRefineCounter = AUTO_REFINE_INTERVAL;
    }

    /// <summary>
    /// Recounts stones and then reruns SetRefineTimes so the cost colours match the new count.
    /// </summary>
    private void UpdateEquipInfo()
    {
        if (consumeTempVO1 != null)
        {
            ownRefineStoneNum = BagDataCenter.GetItemNumByID(consumeTempVO1.itemID1);
        }
        lblOwnRefineStoneNum.text = ownRefineStoneNum.ToString();
        SetRefineTimes(refineTimes);
    }

    /// <summary>
    /// The PLAYERINFO callback. It refreshes the VIP gates, then recolours the gold and diamond
    /// costs.
    /// </summary>
    private void UpdatePlayerMoneyInfo(params object[] objs)
    {
        SetVipRelatedInfo();
        SetRefineTimes(refineTimes);
    }

    /// <summary>
    /// For the 5-times and 10-times options, finds the lowest vipLv among templates whose times5 or
    /// times10 flag is 1. For example, flagged levels 5 and 3 give 3. If no template is flagged,
    /// that item is not updated. The 1-times item always gets 0.
    /// </summary>
    private void SetVipRelatedInfo()
    {
        refine1TimesItem.SetInfo(0);

        VipPrivilegeTemplateVO privege = null;
        foreach (VipPrivilegeTemplateVO vipInfo in VipPrivilegeTemplateVODataCenter.instance.array)
        {
            if (vipInfo.times5 == 1)
            {
                if (privege == null || (privege != null && vipInfo.vipLv < privege.vipLv))
                {
                    privege = vipInfo;
                }
            }

        }
        if (privege != null)
        {
            refine5TimesItem.SetInfo(privege.vipLv);
        }

        privege = null;
        foreach (VipPrivilegeTemplateVO vipInfo in VipPrivilegeTemplateVODataCenter.instance.array)
        {
            if (vipInfo.times10 == 1)
            {
                if (privege == null || (privege != null && vipInfo.vipLv < privege.vipLv))
                {
                    privege = vipInfo;
                }
            }
        }
        if (privege != null)
        {
            refine10TimesItem.SetInfo(privege.vipLv);
        }
    }

    private void SetPromotionUI()
    {
        if (promotionTempVO != null)
        {
            // Always targets the first material slot. A need below 1 hides the slot.
            SetConsumeMaterialItemInfo(objConsumeMaterial1,//拿材料模板VO，和图片控件和拥有个数
                (EItemType)promotionTempVO.itmeType1,
                promotionTempVO.itmeID1,
                promotionTempVO.itmeNum1,
                ref upConsumeMaterial1,
                ref upConsumeMaterialNum1);
        }
    }

    /// <summary>
    /// 设置进阶升级材料
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="type"></param>
    /// <param name="id"></param>
    /// <param name="needNum"></param>
    /// <param name="imgCtrl"></param>
    /// <param name="countlbl"></param>
    private void SetConsumeMaterialItemInfo(GameObject obj, EItemType type, Int32 id, Int32 needNum,
        ref UIImageCtrl imgCtrl, ref UILabel countlbl)
    {
        if (needNum < 1)
        {
            obj.SetActive(false);
            return;
        }
        obj.SetActive(true);

        if (countlbl != null)
        {
            countlbl.text = string.Empty;
        }

        // The HeroExp, PlayerExp, Strength, Energy and Honor cases set neither icon nor count.
        switch (type)
        {
            case EItemType.Silver:
                objConsumeMaterial1Count = RoleDataCenter.roleInfoData.roleResBean.gold;
                imgCtrl.SetImage(9000502);
                break;
            case EItemType.Diamond:
                objConsumeMaterial1Count = RoleDataCenter.roleInfoData.roleResBean.diamond;
                imgCtrl.SetImage(9000501);
                break;
            case EItemType.HeroExp: break;
            case EItemType.PlayerExp: break;
            case EItemType.Strength: break;
            case EItemType.Energy: break;
            case EItemType.Honor: break;
            case EItemType.NormalItem:
                ItemTemplateVO itmeTempVO = ItemTemplateVODataCenter.GetTemplateVO(id, true);
                if (itmeTempVO != null)
                {
                    objConsumeMaterial1Count = BagDataCenter.GetItemNumByID(itmeTempVO.itmeID);
                    imgCtrl.SetImage(itmeTempVO.piture);
                }
                break;
            case EItemType.EquipmentAndDebris:
                EquipTemplateVO equipTempVO = EquipTemplateVODataCenter.GetTemplateVO(id, true);
                if (equipTempVO != null)
                {
                    objConsumeMaterial1Count = BagDataCenter.GetEquipNumById(equipTempVO.equipID);
                    imgCtrl.SetImage(equipTempVO.piture);
                }
                break;
            case EItemType.HeroDebris:
                HeroFragmentTemplateVO heroFragVo = HeroFragmentTemplateVODataCenter.GetTemplateVO(id, true);
                if (heroFragVo != null)
                {
                    objConsumeMaterial1Count = HeroDataCenter.GetHeroDebrisCountByID(heroFragVo.heroID);
                    imgCtrl.SetImage(heroFragVo.piture);
                }
                break;
            case EItemType.GoodieBag:
                ItemTemplateVO itemTemplateVO = ItemTemplateVODataCenter.GetTemplateVO(id, true);
                if (itemTemplateVO != null)
                {
                    objConsumeMaterial1Count = BagDataCenter.GetItemNumByID(itemTemplateVO.itmeID);
                    imgCtrl.SetImage(itemTemplateVO.piture);
                }
                break;
            case EItemType.ExpItem:
                ItemTemplateVO itemTempVO = ItemTemplateVODataCenter.GetTemplateVO(id, true);
                if (itemTempVO != null)
                {
                    objConsumeMaterial1Count = BagDataCenter.GetItemNumByID(itemTempVO.itmeID);
                    imgCtrl.SetImage(itemTempVO.piture);
                }
                break;
            case EItemType.ornaments:
                OrnamentsTemplateVO ornamentsTemplateVO = OrnamentsTemplateVODataCenter.GetTemplateVO(id, true);
                if (ornamentsTemplateVO != null)
                {
                    objConsumeMaterial1Count = OrnamentDataCenter.GetJingLianCaiLiaoCountByID(ornamentsTemplateVO.ornamentsID);
                    imgCtrl.SetImage(ornamentsTemplateVO.piture);
                }
                break;
            default: break;
        }

        // The "[rrggbb]...[-]" wrappers are colour tags that the label renders.
        if (objConsumeMaterial1Count < needNum)
        {
            countlbl.text = string.Format("{0}/{1}",
                ("[ff0000]" + objConsumeMaterial1Count.ToString() + "[-]"),
                needNum.ToString());
        }
        else
        {
            countlbl.text = string.Format("{0}/{1}",
                ("[00ff00]" + objConsumeMaterial1Count.ToString() + "[-]"),
                needNum.ToString());
        }
    }

    /// <summary>
    /// Builds the title from the equipment name in its grade colour. When heroKey resolves to a
    /// hero, the hero name is added in parentheses in that hero's grade colour. The same text goes
    /// to all three name labels. A null data only clears equipDataInfo and renders nothing.
    /// </summary>
    public void SelectedEquipItemData(EquipDataInfo data)
    {
        equipDataInfo = data;
        if (data != null && data.equipBagInfo != null)
        {
            HeroData hero = HeroDataCenter.GetHeroDataByHeroKey(data.equipBagInfo.heroKey);

            if (hero != null)
            {
                lblEquipAndHeroName.text = equipFullName.text = equipAdvanceName.text
                    = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(equipDataInfo.equipTemplateVO.grade),
                    StormLocalization.Get(equipDataInfo.equipTemplateVO.nameID))
                    + string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(hero.heroTmpl.grade), StormLocalization.Get(hero.heroTmpl.nameType));
            }
            else
            {
                lblEquipAndHeroName.text = equipFullName.text = equipAdvanceName.text
                    = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(equipDataInfo.equipTemplateVO.grade),
                    StormLocalization.Get(equipDataInfo.equipTemplateVO.nameID));
            }
            SetRefineAttInfo(data.equipBagInfo.key);

        }
    }

    /// <summary>
    /// 设置装备洗练属性的信息
    /// </summary>
    /// <param name="key"></param>
    private void SetRefineAttInfo(Int64 key)
    {
        // Renders the equipment card, the four attribute rows and the refine and save buttons. It
        // then picks one of three sections: refine, promote or fully maxed. Without both saved and
        // pending refine values, the whole panel keeps its previous state.
        attData = BagDataCenter.GetEquipRefineInfoByKey(key);

        if (attData != null
            && attData.equipFinishSuccinct != null && attData.equipCurSuccinct != null)
        {
            equipImg.gameObject.SetActive(true);
            equipImg.SetImage(equipDataInfo.equipTemplateVO.piture);

            equipAdvanceImg.SetImage(equipDataInfo.equipTemplateVO.piture);

            equipFullImg.SetImage(equipDataInfo.equipTemplateVO.piture);

            lblEnhanceLev.text = equipFullEnhanceLvl.text = equipAdvanceEnhanceLvl.text
                = string.Format("Lv.{0}", equipDataInfo.equipBagInfo.lv);

            // A grade of 0 or below leaves the quality sprites unchanged.
            if (equipDataInfo.equipTemplateVO.grade > 0 && equipQuality != null)
            {
                equipQuality.spriteName = equipFullQuality.spriteName = equipAdvanceQuality.spriteName
                   = MUtils.GetQualityBgName(equipDataInfo.equipTemplateVO.grade, equipDataInfo.equipTemplateVO.isGold == 1);
            }

            // 洗练阶数
            lblStarLev.text = equipFullStarLvl.text = equipAdvanceStarLvl.text = attData.equipFinishSuccinct.grade.ToString();

            succinctTempVO = SuccinctTemplateVODataCenter.GetTemplateVO(equipDataInfo.equipTemplateVO.equipID, false);

            if (succinctTempVO != null)
            {
                // True when no roll is pending. Each row gets it so SetData can tell a pending
                // zero from no pending roll.
                Boolean curNoValue = attData.equipCurSuccinct.value1 == 0 &&
                    attData.equipCurSuccinct.value2 == 0 &&
                    attData.equipCurSuccinct.value3 == 0 &&
                    attData.equipCurSuccinct.value4 == 0;

                isValue1ReachMax = refineAtts[0].SetData(succinctTempVO.succinct1,   //类型
                    attData.equipFinishSuccinct.curValue1,          //已洗练努力值
                    succinctTempVO.limit1,      //限制
                    attData.equipCurSuccinct.value1,                    //正在洗练中
                    attData.equipFinishSuccinct.grade,
                    curNoValue);

                isValue2ReachMax = refineAtts[1].SetData(succinctTempVO.succinct2,
                    attData.equipFinishSuccinct.curValue2,
                    succinctTempVO.limit2,
                    attData.equipCurSuccinct.value2,
                    attData.equipFinishSuccinct.grade,
                    curNoValue);

                isValue3ReachMax = refineAtts[2].SetData(succinctTempVO.succinct3,
                    attData.equipFinishSuccinct.curValue3,
                    succinctTempVO.limit3,
                    attData.equipCurSuccinct.value3,
                    attData.equipFinishSuccinct.grade,
                    curNoValue);

                isValue4ReachMax = refineAtts[3].SetData(succinctTempVO.succinct4,
                    attData.equipFinishSuccinct.curValue4,
                    succinctTempVO.limit4,
                    attData.equipCurSuccinct.value4,
                    attData.equipFinishSuccinct.grade,
                    curNoValue);
            }

            // Saving is offered only when at least one pending value is positive.
            btnSaveRefineAtt.gameObject.SetActive(attData.equipCurSuccinct.value1 > 0
                || attData.equipCurSuccinct.value2 > 0 //到这状态刷新属性是正在洗练的值
                || attData.equipCurSuccinct.value3 > 0
                || attData.equipCurSuccinct.value4 > 0);

            if (attData.equipCurSuccinct.value1 == 0 &&
                attData.equipCurSuccinct.value2 == 0 &&
                attData.equipCurSuccinct.value3 == 0 &&
                attData.equipCurSuccinct.value4 == 0)
            {
                btnRefine.gameObject.SetActive(true);
            }
            else
            {
                // Once a roll is pending, the refine button stays visible only if some unmaxed row
                // has a negative pending value. For example, pending (3, -2, 0, 0) with row 2 not
                // maxed keeps it visible, while (3, 0, 0, 0) hides it so the roll must be saved.
                btnRefine.gameObject.SetActive(
                            !((attData.equipCurSuccinct.value1 >= 0 || isValue1ReachMax)
                                && (attData.equipCurSuccinct.value2 >= 0 || isValue2ReachMax)
                                && (attData.equipCurSuccinct.value3 >= 0 || isValue3ReachMax)
                                && (attData.equipCurSuccinct.value4 >= 0 || isValue4ReachMax))
                            );
            }

            // Must run before the branch below, which reads the refineAttIsFull and
            // refineAttIsUpHalf it sets.
            SetRefineAttHelpInfo();

            // All four values at their limits: promote while the stage is below 5, otherwise show
            // the maxed section. RefineHaveNextLevel also sets the level-lock label and
            // upLevelBtn.
            if (refineAttIsFull)
            {
                objRefineAtt.SetActive(false);
                if (RefineHaveNextLevel())
                {
                    objFullLevel.SetActive(false);
                    objRefineUpLevel.SetActive(true);
                    // The promotion template is looked up for the next stage, grade + 1, together
                    // with the equipment grade and its isGold value.
                    promotionTempVO = StaticDataCenter.GetPromotionTempVOByGradeAndStage(equipDataInfo.equipTemplateVO.grade,     //1级装备，去拿品阶模板表
                        attData.equipFinishSuccinct.grade + 1, equipDataInfo.equipTemplateVO.isGold);   //进阶拿强化等级取模板表升级

                    // Both material calls must come before SetMaterialPos, which lays out by the
                    // activeSelf state they leave behind.
                    SetConsumeSelfEquipUI(   //拿到装备模板VO，设置自
                        equipDataInfo.equipTemplateVO);
                    SetPromotionUI();
                    SetMaterialPos();
                    if (refineAttIsUpHalf)
                    {
                        string desc = StormLocalization.Get("EquipRefine_RefineFourAtt_CanUpLevel");
                        advanceTempDataCur = StaticDataCenter.GetAdvanceTemplateVO(
                            equipDataInfo.equipBagInfo.equipId, attData.equipFinishSuccinct.grade);
                        advanceTempDataNext = StaticDataCenter.GetAdvanceTemplateVO(
                            equipDataInfo.equipBagInfo.equipId, attData.equipFinishSuccinct.grade + 1);
                        int baseAttType = advanceTempDataCur != null ? advanceTempDataCur.succinct :
                            (advanceTempDataNext != null ? advanceTempDataNext.succinct : 0);
                        // Shown divided by 100. For example, current value 500 and next 800 give a
                        // bonus of 3. A missing template counts as 0, and the attribute type falls
                        // back from the current template to the next one, then to 0.
                        int attValueChange = (advanceTempDataNext != null ? advanceTempDataNext.value : 0)
                            - (advanceTempDataCur != null ? advanceTempDataCur.value : 0);
                        desc += string.Format(StormLocalization.Get("EquipRefine_RefineFourAtt_CanUpLevel_AddAtt"),
                            StormLocalization.Get("EquipRefineType" + baseAttType.ToString()), attValueChange / 100f);
                        objRefineCanUpNotice.text = desc;
                    }
                    objRefineCanUpNotice.gameObject.SetActive(refineAttIsUpHalf);
                }
                else
                {
                    objFullLevel.SetActive(true);
                    objRefineUpLevel.SetActive(false);
                    objRefineCanUpNotice.gameObject.SetActive(false);
                }
            }
            else if (RefineHaveNextLevel() || attData.equipFinishSuccinct.grade == 5)
            {
                objRefineAtt.SetActive(true);
                objFullLevel.SetActive(false);
                objRefineUpLevel.SetActive(false);
                if (refineAttIsUpHalf && attData.equipFinishSuccinct.grade != 5)
                {
                    string desc = StormLocalization.Get("EquipRefine_RefineFourAtt_CanUpLevel");
                    advanceTempDataCur = StaticDataCenter.GetAdvanceTemplateVO(
                        equipDataInfo.equipBagInfo.equipId, attData.equipFinishSuccinct.grade);
                    advanceTempDataNext = StaticDataCenter.GetAdvanceTemplateVO(
                        equipDataInfo.equipBagInfo.equipId, attData.equipFinishSuccinct.grade + 1);
                    int baseAttType = advanceTempDataCur != null ? advanceTempDataCur.succinct :
                        (advanceTempDataNext != null ? advanceTempDataNext.succinct : 0);
                    int attValueChange = (advanceTempDataNext != null ? advanceTempDataNext.value : 0)
                        - (advanceTempDataCur != null ? advanceTempDataCur.value : 0);
                    desc += string.Format(StormLocalization.Get("EquipRefine_RefineFourAtt_CanUpLevel_AddAtt"),
                        StormLocalization.Get("EquipRefineType" + baseAttType.ToString())
                        , attValueChange / 100f);
                    objRefineCanUpNotice.text = desc;
                }
                objRefineCanUpNotice.gameObject.SetActive(refineAttIsUpHalf
                    && attData.equipFinishSuccinct.grade != 5);
            }
            else
            {
                // Reached only when the stage is above 5 and the values are not full.
                objRefineAtt.SetActive(false);
                objFullLevel.SetActive(true);
                objRefineUpLevel.SetActive(false);
                objRefineCanUpNotice.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 设置消耗自身装备的材料
    /// </summary>
    /// <param name="equipTemp"></param>
    public void SetConsumeSelfEquipUI(EquipTemplateVO equipTemp)
    {
        objConsumeMaterial2.SetActive(false);
        if (equipDataInfo != null
            && equipDataInfo.equipTemplateVO != null
            && promotionTempVO != null)
        {
            upLevEquipConsumeSuitNum =
                BagDataCenter.GetNoRefineAndStrengthEquipCountByID(equipTemp.equipID); //已装备 数量

            if (promotionTempVO.equipNum > 0)    //当前已装备品阶模板VO
            {
                // 图与边的资源
                upConsumeMaterial2.SetImage(equipDataInfo.equipTemplateVO.piture);
                upMaterialGrade2.spriteName = MUtils.GetQualityBgName(equipDataInfo.equipTemplateVO.grade,
                    equipDataInfo.equipTemplateVO.isGold == 1);

                if (upLevEquipConsumeSuitNum < promotionTempVO.equipNum) //已装备 = 品阶模板 （拥有已装备小于需要的材料数
                {
                    // 检查是否可以替换
                    replaceUpItembundle = MaterialOriginPanel.GetCommonItemInfo(
                        promotionTempVO.replaceItemType, promotionTempVO.replaceItemID, true);

                    if (promotionTempVO.replaceItemNum <= replaceUpItembundle.ownCount)
                    {
                        // 可以替换
                        objConsumeMaterial2.SetActive(true);

                        // 修改图片样式
                        upConsumeMaterial2.SetImage(replaceUpItembundle.iconID);
                        upConsumeMaterialNum2.text = string.Format("{0}/{1}",
                            ("[00ff00]" + replaceUpItembundle.ownCount.ToString() + "[-]"),
                            promotionTempVO.replaceItemNum.ToString());
                        upMaterialGrade2.spriteName = MUtils.GetQualityBgName(replaceUpItembundle.grade,
                            replaceUpItembundle.isGoldPurpleHero);
                    }
                    else
                    {
                        // 不可以替换
                        upConsumeMaterialNum2.text = string.Format("{0}/{1}",
                            ("[ff0000]" + upLevEquipConsumeSuitNum.ToString() + "[-]"),
                            promotionTempVO.equipNum.ToString());
                    }
                }
                else
                {
                    // 足够
                    upConsumeMaterialNum2.text = string.Format("{0}/{1}",
                        ("[00ff00]" + upLevEquipConsumeSuitNum.ToString() + "[-]"),
                        promotionTempVO.equipNum.ToString());
                }

                objConsumeMaterial2.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 设置材料位置（左、右）
    /// </summary>
    private void SetMaterialPos()
    {
        // One visible material is centred. Two visible materials shift material1 to x = -58. When
        // material1 is hidden, its position is left alone.
        if (objConsumeMaterial1.activeSelf && !objConsumeMaterial2.activeSelf)
        {
            objConsumeMaterial1.transform.localPosition = Vector3.zero;
        }
        else if (objConsumeMaterial1.activeSelf && objConsumeMaterial2.activeSelf)
        {
            objConsumeMaterial1.transform.localPosition = new Vector3(-58, 0, 0);
        }
    }

    /// <summary>
    /// Counts frames only between results. After AutoRefine sets isWaitingResult, the counter stays
    /// at or below 0 until the next data callback resets it.
    /// </summary>
    private void Update()
    {
        if (isAutoRefine && !isWaitingResult)
        {
            autoRefineCounter--;

            if (autoRefineCounter <= 0)
            {
                AutoRefine();
            }
        }
    }

    public void OnBtnAutoRefine()
    {
        if (equipDataInfo == null || equipDataInfo.equipBagInfo == null)
        {
            return;
        }

        // Toggles the mode. Refine then reads isAutoRefine as true and sends false as its last
        // argument for automatic rolls.
        isAutoRefine = !isAutoRefine;

        if (isAutoRefine)
        {
            // If an earlier result is still pending, no request is sent here. The loop picks up
            // from Update once UpdateShowEquipUI clears the wait.
            if (isWaitingResult)
            {
                return;
            }

            labelAutoRefine = btnAutoRefine.GetComponentInChildren<UILabel>();

            if (labelAutoRefine != null)
            {
                labelAutoRefine.text = "取消";
            }

            // Set before Refine so Update cannot start a second request in the same frame.
            isWaitingResult = true;
            if (Refine())
            {
                autoRefineTimes = 1;
            }
            else
            {
                // 失败就不再自动洗练
                AutoRefineEnd();
            }
        }
        else if (labelAutoRefine != null)
        {
            AutoRefineEnd();
        }
    }

    /// <summary>
    /// 结束自动洗炼
    /// </summary>
    private void AutoRefineEnd()
    {
        if (labelAutoRefine != null)
        {
            labelAutoRefine.text = "自动";
        }

        // Reports request count times multiplier. For example, 4 auto requests at 10 times each
        // read 4x10.
        String autoRefineTimesText = String.Format("自动洗练共{0}x{1}次", autoRefineTimes, refineTimes);   // 共洗练4x10次

        Debug.Log(autoRefineTimesText);
        UIPopTipsManager.PopText(autoRefineTimesText, false, "ffffff");

        isAutoRefine = false;
        isWaitingResult = false;
    }

    /// <summary>
    /// 每2帧检查一次是否须要进行下一次自动洗练
    /// </summary>
    private void AutoRefine()
    {
        float total = 0;

        if (isValue1ReachMax && isValue2ReachMax && isValue3ReachMax && isValue4ReachMax)
        {
            AutoRefineEnd();
            return;
        }

        if (!isValue1ReachMax)
        {
            total += attData.equipCurSuccinct.value1;
            total *= 100;
        }

        if (!isValue2ReachMax)
        {
            total += attData.equipCurSuccinct.value2;
            total *= 100;
        }

        if (!isValue3ReachMax)
        {
            total += attData.equipCurSuccinct.value3;
            total *= 100;
        }

        if (!isValue4ReachMax)
        {
            total += attData.equipCurSuccinct.value4;
        }

        // A positive total sends the confirm request with false. Saving does not count as a refine
        // in autoRefineTimes. An all-zero pending roll, as at the start, falls to the else branch
        // and refines.
        if (total > 0)
        {
            isWaitingResult = true;

            EquipCGMessage.CG_SuccinctConfirm_Equip(equipDataInfo.equipBagInfo.key, false);
        }
        else
        {
            isWaitingResult = true;
            // Refine returns false when stones or currency run short. After it opens the material
            // source panel, the loop stops.
            if (Refine())
            {
                autoRefineTimes++;
            }
            else
            {
                // 失败就不再自动洗练
                AutoRefineEnd();
            }
        }
    }

    /// <summary>
    /// 点击洗练
    /// </summary>
    public void OnBtnRefineClicked()
    {
        if (isAutoRefine)
        {
            return;
        }
        Refine();
    }

    /// <summary>
    /// Checks the stock for the selected type and either opens the material source panel for the
    /// missing resource or sends the refine request. It returns true only when a request was sent,
    /// and a curSelectType outside 1 to 3 returns false.
    /// </summary>
    private bool Refine()
    {
        if (equipDataInfo != null && equipDataInfo.equipBagInfo != null)
        {
            switch (curSelectType)
            {
                //  消耗易碎品
                case 1:
                    if (ownRefineStoneNum < consumeTempVO1.itemNum1 * refineTimes)
                    {
                        ItemTemplateVO itemTmp = ItemTemplateVODataCenter.GetTemplateVO(
                            consumeTempVO1.itemID1, true);

                        if (itemTmp != null)
                        {
                            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", itemTmp.itmeID, consumeTempVO1.itemType1);
                        }
                        else
                        {
                            Debug.LogError("itemID not exists,   id=" + consumeTempVO1.itemID1);
                        }
                    }
                    else
                    {
                        EquipCGMessage.CG_Succinct_Equip(equipDataInfo.equipBagInfo.key,
                            curSelectType, refineTimes, !isAutoRefine);

                        return true;
                    }
                    break;
                case 2:	//消耗银两	//	消耗易碎品
                    // Gold is checked before stones, so when both are short only the gold source
                    // panel opens.
                    if (RoleDataCenter.roleInfoData.roleResBean.gold < consumeTempVO2.itemNum2 * refineTimes)
                    {
                        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Silver);
                    }
                    else if (ownRefineStoneNum < consumeTempVO2.itemNum1 * refineTimes)
                    {
                        ItemTemplateVO itemTmp = ItemTemplateVODataCenter.GetTemplateVO(
                            consumeTempVO2.itemID1, true);

                        if (itemTmp != null)
                        {
                            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", itemTmp.itmeID, consumeTempVO2.itemType1);
                        }
                        else
                        {
                            Debug.LogError("itemID not exists,     id=" + consumeTempVO2.itemID1);
                        }
                    }
                    else
                    {
                        EquipCGMessage.CG_Succinct_Equip(equipDataInfo.equipBagInfo.key, curSelectType, refineTimes, !isAutoRefine);

                        return true;
                    }
                    break;
                case 3:	//消耗点券	//	消耗易碎品
                    // Diamonds are checked before stones, so when both are short only the diamond
                    // source panel opens.
                    if (RoleDataCenter.roleInfoData.roleResBean.diamond < consumeTempVO3.itemNum2 * refineTimes)
                    {
                        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
                    }
                    else if (ownRefineStoneNum < consumeTempVO3.itemNum1 * refineTimes)
                    {
                        ItemTemplateVO itemTmp = ItemTemplateVODataCenter.GetTemplateVO(
                            consumeTempVO3.itemID1, true);

                        if (itemTmp != null)
                        {
                            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", itemTmp.itmeID, consumeTempVO3.itemType1);
                        }
                        else
                        {
                            Debug.LogError("itemID not exists,     id=" + consumeTempVO3.itemID1);
                        }
                    }
                    else
                    {
                        EquipCGMessage.CG_Succinct_Equip(equipDataInfo.equipBagInfo.key, curSelectType, refineTimes, !isAutoRefine);

                        return true;
                    }
                    break;
            }
        }

        return false;
    }

    /// <summary>
    /// 点击替换属性
    /// </summary>
    public void OnBtnReplaceClicked()
    {
        if (isAutoRefine)
        {
            return;
        }
        RefineReplace();
    }

    private void RefineReplace()
    {
        if (equipDataInfo != null && equipDataInfo.equipBagInfo != null)
        {
            // The row animation plays at once, before the server confirms. The re-render comes
            // later through UpdateShowEquipUI.
            OnReplaceAttributeOK();//播动画
            EquipCGMessage.CG_SuccinctConfirm_Equip(equipDataInfo.equipBagInfo.key, true);//通知服务器完成洗炼
        }
    }

    /// <summary>
    /// 点击升级按钮
    /// </summary>
    public void OnBtnUpLevelClicked()
    {
        if (promotionTempVO != null && equipDataInfo != null
            && equipDataInfo.equipBagInfo != null)
        {
            // Short on self copies blocks promotion only if the replacement item is also short. A
            // null bundle counts as short.
            if (upLevEquipConsumeSuitNum < promotionTempVO.equipNum)//装备自身不足
            {
                if (replaceUpItembundle == null || replaceUpItembundle.ownCount < promotionTempVO.replaceItemNum)//因为只有替代可能，所以该局说明装备替代品替代不了装备自身，同时装备自身替代品不足
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", equipDataInfo.equipBagInfo.equipId, EItemType.EquipmentAndDebris);
                    return;
                }
            }
            // Uses the count last stored by SetConsumeMaterialItemInfo during rendering, not a
            // fresh lookup.
            if (objConsumeMaterial1Count < promotionTempVO.itmeNum1)//进阶材料不足
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", promotionTempVO.itmeID1, promotionTempVO.itmeType1);
                return;
            }

            EquipCGMessage.CG_SuccinctPromotion_Equip(equipDataInfo.equipBagInfo.key, true);
        }
    }

    public void OnBtnChooseRefine1TimesClicked()
    {
        // The multiplier is locked while auto refine runs, so every request in a run uses the same
        // times value that AutoRefineEnd reports.
        if (isAutoRefine)
        {
            return;
        }
        SetRefineTimes(1);
        objChooseRefineTimes.SetActive(false);
    }

    public void OnBtnChooseRefine5TimesClicked()
    {
        if (isAutoRefine)
        {
            return;
        }
        SetRefineTimes(5);
        objChooseRefineTimes.SetActive(false);
    }

    public void OnBtnChooseRefine10TimesClicked()
    {
        if (isAutoRefine)
        {
            return;
        }
        SetRefineTimes(10);
        objChooseRefineTimes.SetActive(false);
    }

    public void OnTabSelected(int curSel)
    {
        if (isAutoRefine)
        {
            // During auto refine the tab is forced back to the running type. Comparing first
            // avoids re-selecting a tab that is already current.
            if (tabCtrl.curSelect != curSelectType - 1)
            {
                tabCtrl.SelectTab(curSelectType - 1);
            }
            return;
        }

        this.curSelectType = curSel + 1;
    }

    public void OnBtnCloseChooseRefineClicked()
    {
        objChooseRefineTimes.SetActive(false);
    }

    public void OnBtnOpenChooseRefineClicked()
    {
        if (isAutoRefine)
        {
            return;
        }

        // Toggles the times picker and swaps the arrow icons to match its open state.
        if (objChooseRefineTimes.activeInHierarchy)
        {
            objChooseRefineTimes.SetActive(false);
            objChooseRefineArrowUp.SetActive(true);
            objChooseRefineArrowDown.SetActive(false);
        }
        else
        {
            objChooseRefineTimes.SetActive(true);
            objChooseRefineArrowUp.SetActive(false);
            objChooseRefineArrowDown.SetActive(true);
        }
    }

    /// <summary>
    /// Computes refineAttIsFull and refineAttIsUpHalf against stage-scaled limits, and disables
    /// refining while the role level is below the stage requirement. The label is hidden and the
    /// button enabled first, so each render starts unlocked.
    /// </summary>
    private void SetRefineAttHelpInfo()
    {
        lblCanContinueRefineLev.gameObject.SetActive(false);
        btnRefine.isEnabled = true;

        if (succinctTempVO == null)
        {
            refineAttIsUpHalf = false;
            refineAttIsFull = false;
            return;
        }
        int limit1 = succinctTempVO.limit1;
        int limit2 = succinctTempVO.limit2;
        int limit3 = succinctTempVO.limit3;
        int limit4 = succinctTempVO.limit4;
        SuccinctslimitTemplateVO tempVO = SuccinctslimitTemplateVODataCenter.GetTemplateVO(
            ((attData.equipFinishSuccinct.grade)), false);

        if (tempVO != null)
        {
            // Scales each template limit by 1 plus the stage percent and truncates. For example,
            // if GetPercent yields 0.2, a limit of 1000 becomes 1200.
            limit1 = (int)(limit1 * (1 + StaticDataCenter.GetPercent(tempVO.succinctStagelimit)));
            limit2 = (int)(limit2 * (1 + StaticDataCenter.GetPercent(tempVO.succinctStagelimit)));
            limit3 = (int)(limit3 * (1 + StaticDataCenter.GetPercent(tempVO.succinctStagelimit)));
            limit4 = (int)(limit4 * (1 + StaticDataCenter.GetPercent(tempVO.succinctStagelimit)));

            if (tempVO.succinctLimitLv > RoleDataCenter.roleInfoData.roleInfoBean.lv)
            {
                lblCanContinueRefineLev.gameObject.SetActive(true);
                lblCanContinueRefineLev.text = string.Format(
                    StormLocalization.Get("EquipRefine_Get{0}Lev_CanContinue"),
                    tempVO.succinctLimitLv);

                btnRefine.isEnabled = false;
            }
        }

        // Uses integer division on the summed limits. With limits summing to 4001 the bar is 2000,
        // so a saved total of 2001 counts as past half.
        refineAttIsUpHalf = attData.equipFinishSuccinct.curValue1 + attData.equipFinishSuccinct.curValue2
            + attData.equipFinishSuccinct.curValue3 + attData.equipFinishSuccinct.curValue4 > (limit1 + limit2 + limit3 + limit4) / 2;

        // Full only when every saved value is at or above its own limit. One short row keeps it
        // false.
        refineAttIsFull = !(attData.equipFinishSuccinct.curValue1 < limit1
            || attData.equipFinishSuccinct.curValue2 < limit2
            || attData.equipFinishSuccinct.curValue3 < limit3
            || attData.equipFinishSuccinct.curValue4 < limit4);
    }

    /// <summary>
    /// Returns true exactly when the saved stage is below 5, the cap this panel uses. It also shows
    /// the required level and disables upLevelBtn when the role is below the next stage's
    /// requirement; if no next-stage template exists, the button state is left unchanged.
    /// </summary>
    private bool RefineHaveNextLevel()
    {
        lblCanLevelUpLev.gameObject.SetActive(false);
        if (attData.equipFinishSuccinct.grade < 5)
        {
            SuccinctslimitTemplateVO sucLimitTempVO = SuccinctslimitTemplateVODataCenter.
                GetTemplateVO(attData.equipFinishSuccinct.grade + 1, false);

            if (sucLimitTempVO != null)
            {
                if (sucLimitTempVO.succinctLimitLv > RoleDataCenter.roleInfoData.roleInfoBean.lv)
                {
                    lblCanLevelUpLev.gameObject.SetActive(true);
                    lblCanLevelUpLev.text = string.Format(StormLocalization.Get("EquipRefine_Get{0}Lev_CanLevelUp"),
                        sucLimitTempVO.succinctLimitLv);

                    upLevelBtn.isEnabled = false;
                }
                else
                {
                    upLevelBtn.isEnabled = true;
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// 点击进阶材料
    /// </summary>
    /// <param name="trans"></param>
    public void OnPromotionMaterialClicked(UIButton trans)
    {
        if (promotionTempVO != null)
        {
            // 打开材料获取界面
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", promotionTempVO.itmeID1, promotionTempVO.itmeType1);
        }
    }

    /// <summary>
    /// 点击自身材料
    /// </summary>
    /// <param name="trans"></param>
    public void OnPromotionSelfMaterialClicked(UIButton trans)
    {
        // The && evaluates the bundle only when self copies are short, the case in which
        // SetConsumeSelfEquipUI assigned it.
        if (equipDataInfo != null && equipDataInfo.equipTemplateVO != null && promotionTempVO != null)
        {
            // 如果拆解材料少并且可以作为拆解材料使用
            if (upLevEquipConsumeSuitNum < promotionTempVO.equipNum
                && promotionTempVO.replaceItemNum <= replaceUpItembundle.ownCount)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", promotionTempVO.replaceItemID, promotionTempVO.replaceItemType);
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", equipDataInfo.equipBagInfo.equipId, EItemType.EquipmentAndDebris);
            }
        }
    }

    /// <summary>
    /// 属性替换确认
    /// </summary>
    public void OnReplaceAttributeOK()
    {
        foreach (ItemEquipRefiningAtt att in refineAtts)
        {
            att.PlaySuccessAnimation();
        }
    }

    /// <summary>
    /// 洗炼成功
    /// </summary>
    public void OnRefineSucced()
    {
        // Setting transform.parent keeps the world transform and rescales locally, so localScale
        // is reset to 1 to draw the tip at its own size.
        GameObject getSuccessObj = GameObject.Instantiate(prefabSuccessTips) as GameObject;
        getSuccessObj.transform.parent = this.transform;
        getSuccessObj.transform.localScale = new Vector3(1, 1, 1);
        UIEquipEnhanceSuccessTips getSuccessShow = getSuccessObj.GetComponent<UIEquipEnhanceSuccessTips>();
        getSuccessShow.ShowTips("洗炼成功", tipsEndPoint);
    }

    /// <summary>
    /// 替换属性动画
    /// </summary>
    public void OnReplaceSuccedEffect()
    {
        // Plays the row effect on every attribute row in list order.
        for (int i = 0; i < refineAtts.Count; i++)
        {
            refineAtts[i].PlayRefineSuccessEffect();
        }
    }
}
