/*
 * Drives an ornament enhancement panel. It shows one target ornament's level, experience and up to
 * three attribute values, and lets the player step through the bag list. It fills material slots
 * by hand or automatically, previews the levels and attributes those materials would add, and
 * sends the enhance request after a delay. OpenAndSetData wires the chooser callback, clears
 * selections, draws the target and registers UpdateOrnamentInfo; ClosePanel undoes the callback
 * and that registration. SetTargetData and SetStrengthOrnaments share defaultOpenOrnament,
 * nextStrengthUpData, maxStrengthLev, choosedOrnamentItemsData and totalMoney, so a target must be
 * set before materials are priced or previewed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OrnamentStrengthPanel : MonoBehaviour {
    /// <summary>
    /// Seconds Invoke waits before SendStrengthMsgToServer runs; forced input blocking lasts this
    /// long.
    /// </summary>
    public const float DelaySendMsgToServerTime = 2;
    /// <summary>
    /// Seconds before strengthEffect plays; it is shorter than the send delay, so the effect starts
    /// before the request goes out.
    /// </summary>
    public const float DelayAniPlayTime = 1.12f;
    public UIButton3 btnPreOrnament;
    public UIButton3 btnNextOrnament;
    public UIButton3 btnQiangHua;
    public UIButton3 btnOneKeyAddMaterial;

    public UIParticleEffect strengthEffect; //强化时候的特效

    public UIIconCtrl targetOrnament;       //目标饰品
    public UILabel lblEnhanceLev;           //饰品强化等级
    public UILabel lblStarLev;              //饰品星级
    public UILabel lbltOrnamentLev;         //饰品等级
    public UILabel lbltOrnamentAndHeroName; //饰品名称及英雄名称
    public UILabel lblOrnamentExp;          //饰品经验
    public UISlider expSlider;              //饰品经验条
    public UILabel lblProperty1;            //饰品属性名1
    public UILabel lblProperty2;            //饰品属性名2
    public UILabel lblProperty3;            //饰品属性名3
    public NumberEffect addValue1;     //增加值1
    public NumberEffect addValue2;     //增加值2
    public NumberEffect addValue3;     //增加值3
    public UILabel lblOrnamentLevTo;        //饰品增加等级
    public GameObject LevToJT;              //饰品增加等级箭头
    public UISlider expSliderTo;            //饰品经验条增加
    public UILabel lblAddValue1To;          //增加值1
    public UILabel lblAddValue2To;          //增加值2
    public UILabel lblAddValue3To;          //增加值3

    public UILabel lblConsumeYinLiang;      //消耗银两

    /// <summary>
    /// Material slots in display order. SetStrengthOrnaments fills them from the front of the
    /// chosen list, and chosen items beyond the slot count get no slot and add no cost.
    /// </summary>
    public List<UIOrnamentStrengthItem> useItems = null; //使用的饰品list

    public UIOrnamentStrengthChooseListPanel ornamentListPanel; //强化更换饰品面板

    [HideInInspector]
    public OrnamentsUpTemplateVO nextStrengthUpData = null;

    [HideInInspector]
    public int totalMoney;                         //当前消耗的总银两

    private OrnamentDataInfo defaultOpenOrnament;               //当前打开强化的饰品
    private List<OrnamentDataInfo> dataInfoList;
    /// <summary>
    /// Capped by both role level and the global upperLimit; 0 when no upgrade row qualifies, which
    /// disables both action buttons.
    /// </summary>
    private int maxStrengthLev = 0;     //能强化到的最高等级
    private List<Int64> materials;      //强化时消耗的材料
    /// <summary>
    /// Position of the target in dataInfoList; stays -1 until UpdateOrnamentInfo finds it, and at
    /// -1 only the next button can show.
    /// </summary>
    private int curOrnamentIndex = -1;
    /// <summary>
    /// SetStrengthOrnaments replaces this reference with whatever list it is given, so Clear and
    /// Remove act on the caller's list object.
    /// </summary>
    [HideInInspector]
    public List<OrnamentDataInfo> choosedOrnamentItemsData = new List<OrnamentDataInfo>();   //当前强化选中的饰品列表
    #region 普通事件处理部分

    /// <summary>
    /// 打开界面并设置数据
    /// </summary>
    public void OpenAndSetData(OrnamentDataInfo data = null) {
        // The chooser's selection goes straight into SetStrengthOrnaments, which re-prices and
        // re-previews.
        ornamentListPanel.choosedItemEvent = SetStrengthOrnaments;//设置选中关闭回调

        // InitData nulls defaultOpenOrnament first, so SetInitStrengthOrnaments only empties slots
        // and preview labels instead of pricing against the old target.
        InitData();
        defaultOpenOrnament = data;
        // data must not be null: SetTargetData reads its bag info and template without a check.
        SetTargetData(data);
        gameObject.SetActive(true);

        // The callback builds dataInfoList, so previous/next navigation depends on it having run.
        DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, UpdateOrnamentInfo, true);//饰品强化之后需要更新饰品数据
    }

    private void InitData() {
        defaultOpenOrnament = null;
        SetInitStrengthOrnaments();
    }

    /// <summary>
    /// 饰品强化之后需要更新饰品数据
    /// </summary>
    private void UpdateOrnamentInfo(params object[] objs) {
        // Materials and the target share this list; items excluded here cannot be browsed to.
        dataInfoList = OrnamentDataCenter.GetShiPingsInBagExcludeExp();
        foreach (OrnamentDataInfo info in dataInfoList) {
            info.UpdateHeroSortValue();
        }
        // Sorting after UpdateHeroSortValue keeps the order consistent with the bag view's sort
        // keys.
        dataInfoList.Sort(OrnamentDataInfo.BagListSortFunc);//重新排序
        // IndexOf finds the target only if the refreshed list holds that same object or an equal
        // one; otherwise the index becomes -1.
        curOrnamentIndex = dataInfoList.IndexOf(defaultOpenOrnament);//获取当前缓存index
        UpdateChangeOrnamentButtonState();

        // Redraws with the refreshed data so level and experience reflect the last enhancement.
        SetTargetData(defaultOpenOrnament);
    }

    private void SetTargetData(OrnamentDataInfo data) {
        defaultOpenOrnament = data;

        //取得下一等级升级数据
        if (defaultOpenOrnament.OrnamentBagInfo.lv < StaticDataCenter.GetConstVO().upperLimit) {
            // Below the cap the bar measures progress toward the next level.
            nextStrengthUpData = StaticDataCenter.GetOrnamentsUpTemplateData(
                                defaultOpenOrnament.ornamentsTempVO.grade, defaultOpenOrnament.OrnamentBagInfo.lv + 1);
        }
        else {
            // At the cap the current level's row still gives the experience bar a denominator.
            nextStrengthUpData = StaticDataCenter.GetOrnamentsUpTemplateData(
                                defaultOpenOrnament.ornamentsTempVO.grade, defaultOpenOrnament.OrnamentBagInfo.lv);
        }

        targetOrnament.SetOrnamentWithOutName(defaultOpenOrnament);
        lblEnhanceLev.text = string.Format("Lv.{0}", defaultOpenOrnament.OrnamentBagInfo.lv);
        lblStarLev.text = defaultOpenOrnament.OrnamentBagInfo.refinelv.ToString();


        //最高强化等级为个人等级对应的饰品升级表中能强化到的等级和全局最大强化等级的较小值
        maxStrengthLev = 0;
        // Keeps the highest lv among rows of the ornament's grade whose LimitLv the role has
        // reached. For example, rows lv 5, 10, 15 with LimitLv 10, 20, 30 and a level-25 role give
        // 10.
        foreach (var temp in OrnamentsUpTemplateVODataCenter.instance.array) {
            if (temp != null) {
                if (temp.LimitLv <= RoleDataCenter.roleInfoData.roleInfoBean.lv) {
                    if (temp.grade == defaultOpenOrnament.ornamentsTempVO.grade) {
                        if (maxStrengthLev < temp.lv) {
                            maxStrengthLev = temp.lv;
                        }
                    }
                }
            }
        }
        // upperLimit wins when the role-based level is higher.
        if (maxStrengthLev > StaticDataCenter.GetConstVO().upperLimit) {
            maxStrengthLev = StaticDataCenter.GetConstVO().upperLimit;
        }
        lbltOrnamentLev.text = "Lv." + defaultOpenOrnament.OrnamentBagInfo.lv + "/" + maxStrengthLev;

        // Both action buttons are disabled at or above the max, matching the guards in the click
        // handlers.
        btnQiangHua.isEnabled = defaultOpenOrnament.OrnamentBagInfo.lv < maxStrengthLev;
        btnOneKeyAddMaterial.isEnabled = defaultOpenOrnament.OrnamentBagInfo.lv < maxStrengthLev;

        // The ornament's heroKey finds the wearing hero; without one, only the ornament name is
        // shown.
        HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(defaultOpenOrnament.OrnamentBagInfo.heroKey);
        if (heroData != null) {
            // Each name is wrapped in its quality color prefix and closed with [-] so the two
            // colors don't bleed together.
            lbltOrnamentAndHeroName.text = MUtils.GetHeroQualityColor(defaultOpenOrnament.ornamentsTempVO.grade)
                    + StormLocalization.Get(defaultOpenOrnament.ornamentsTempVO.nameID) + "[-]" +
                    MUtils.GetHeroQualityColor(heroData.heroTmpl.grade) + "(" + StormLocalization.Get(heroData.heroTmpl.nameType) + ")[-]";
        }
        else {
            lbltOrnamentAndHeroName.text = MUtils.GetHeroQualityColor(defaultOpenOrnament.ornamentsTempVO.grade)
                    + StormLocalization.Get(defaultOpenOrnament.ornamentsTempVO.nameID) + "[-]";
        }

        if (nextStrengthUpData != null) {
            lblOrnamentExp.text = defaultOpenOrnament.OrnamentBagInfo.exp + "/" + nextStrengthUpData.exp;
            // The float cast avoids integer division; exp 30 of 120 gives 0.25.
            expSlider.value = (float)defaultOpenOrnament.OrnamentBagInfo.exp / nextStrengthUpData.exp;
        }
        else {
            lblOrnamentExp.text = string.Empty;
        }

        // Attributes are redrawn first so the preview rows written next line up with them.
        SetPropertyAttData();
        // Re-applies the current material list so cost and preview are recomputed for this target.
        SetStrengthOrnaments(choosedOrnamentItemsData);
    }

    /// <summary>
    /// Materials are cleared because they were chosen for the previous target; at index 0 nothing
    /// happens.
    /// </summary>
    public void OnPreEquipBtnClicked() {
        if (curOrnamentIndex > 0) {
            curOrnamentIndex--;
            defaultOpenOrnament = dataInfoList[curOrnamentIndex];
            UpdateChangeOrnamentButtonState();
            choosedOrnamentItemsData.Clear();
            SetTargetData(defaultOpenOrnament);
        }
    }

    /// <summary>
    /// Mirror of OnPreEquipBtnClicked; does nothing at the last index.
    /// </summary>
    public void OnNextEquipBtnClicked() {
        if (curOrnamentIndex < dataInfoList.Count - 1) {
            curOrnamentIndex++;
            defaultOpenOrnament = dataInfoList[curOrnamentIndex];
            UpdateChangeOrnamentButtonState();
            choosedOrnamentItemsData.Clear();
            SetTargetData(defaultOpenOrnament);
        }
    }

    /// <summary>
    /// 变更饰品切换按钮状态
    /// </summary>
    private void UpdateChangeOrnamentButtonState() {
        // Buttons hide at the list ends rather than disable.
        btnPreOrnament.gameObject.SetActive(curOrnamentIndex > 0);
        btnNextOrnament.gameObject.SetActive(curOrnamentIndex < dataInfoList.Count - 1);
    }

    /// <summary>
    /// 设置饰品属性数据信息(属性最多显示3列)
    /// </summary>
    public void SetPropertyAttData() {
        lblProperty1.text = string.Empty;
        lblProperty2.text = string.Empty;
        lblProperty3.text = string.Empty;

        // numValue doubles as the "slot taken" flag in the loop below, so it must start at 0.
        addValue1.lastStr = string.Empty;
        addValue1.numValue = 0;
        addValue2.lastStr = string.Empty;
        addValue2.numValue = 0;
        addValue3.lastStr = string.Empty;
        addValue3.numValue = 0;

        addValue1.gameObject.SetActive(true);
        addValue2.gameObject.SetActive(true);
        addValue3.gameObject.SetActive(true);

        OrnamentsTemplateVO temp = defaultOpenOrnament.ornamentsTempVO;
        OrnamentsInfo info = defaultOpenOrnament.OrnamentBagInfo;
        if (temp != null) {
            // Growth, base values and name keys are parallel arrays indexed alike; indexes 0 and 1
            // are flat, the rest are stored in hundredths and shown as percent.
            int[] attArr = { temp.attackUp, temp.hpUp, temp.hitUp, temp.critUp, temp.dodgeUp, temp.tenacityup, temp.blockup, temp.stormup };
            int[] baseAttArr = { temp.attack, temp.hp, temp.hit, temp.crit, temp.dodge, temp.tenacity, temp.block, temp.storm };
            string[] attNameArr = { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4",
                "EquipRefineType6", "EquipRefineType5", "EquipRefineType8","EquipRefineType9" };
            // Only attributes with nonzero growth are shown, in array order; a fourth or later one
            // finds no free slot and is skipped.
            for (int i = 0; i < attArr.Length; i++) {
                if (attArr[i] != 0) {
                    if (addValue1.numValue == 0) {
                        lblProperty1.text = StormLocalization.Get(attNameArr[i]) + ":";
                        addValue1.lastStr = i > 1 ? "%" : string.Empty;
                        // Value at current level is base plus growth times level: crit base 500,
                        // growth 50 at lv 4 gives (500+200)/100 = 7%; attack 100, growth 20 at lv
                        // 5 gives 200.
                        addValue1.numValue = i > 1 ? (baseAttArr[i] + attArr[i] * info.lv) / 100f : baseAttArr[i] + attArr[i] * info.lv;
                    }
                    else if (addValue2.numValue == 0) {
                        lblProperty2.text = StormLocalization.Get(attNameArr[i]) + ":";
                        addValue2.lastStr = i > 1 ? "%" : string.Empty;
                        addValue2.numValue = i > 1 ? (baseAttArr[i] + attArr[i] * info.lv) / 100f : baseAttArr[i] + attArr[i] * info.lv;
                    }
                    else if (addValue3.numValue == 0) {
                        lblProperty3.text = StormLocalization.Get(attNameArr[i]) + ":";
                        addValue3.lastStr = i > 1 ? "%" : string.Empty;
                        addValue3.numValue = i > 1 ? (baseAttArr[i] + attArr[i] * info.lv) / 100f : baseAttArr[i] + attArr[i] * info.lv;
                    }
                }
            }
        }

        // A slot whose value stayed 0 is hidden, including one whose computed value is exactly 0.
        if (addValue1.numValue == 0) {
            addValue1.gameObject.SetActive(false);
        }
        if (addValue2.numValue == 0) {
            addValue2.gameObject.SetActive(false);
        }
        if (addValue3.numValue == 0) {
            addValue3.gameObject.SetActive(false);
        }
    }

    #endregion

    #region 强化材料饰品选择部分

    /// <summary>
    /// Clears the selection and, when a target exists, re-prices the empty list, then blanks every
    /// slot, the cost label and the preview fields.
    /// </summary>
    private void SetInitStrengthOrnaments() {
        choosedOrnamentItemsData.Clear();
        if (defaultOpenOrnament != null) {
            SetStrengthOrnaments(choosedOrnamentItemsData);
        }
        foreach (UIOrnamentStrengthItem item in useItems) {
            item.SetBaseData(null, gameObject);
        }
        totalMoney = 0;
        lblConsumeYinLiang.text = totalMoney.ToString();

        lblOrnamentLevTo.text = string.Empty;
        LevToJT.gameObject.SetActive(false);
        expSliderTo.value = 0;
        lblAddValue1To.text = string.Empty;
        lblAddValue2To.text = string.Empty;
        lblAddValue3To.text = string.Empty;
    }

    /// <summary>
    /// 设置强化饰品列表
    /// </summary>
    private void SetStrengthOrnaments(List<OrnamentDataInfo> choosedItemsData) {
        // Called with choosedOrnamentItemsData itself, this assignment changes nothing.
        choosedOrnamentItemsData = choosedItemsData;
        totalMoney = 0;
        int index = 0;
        // totalMoney restarts from 0 and is summed only over items that got a slot.
        foreach (UIOrnamentStrengthItem temp in useItems) {
            if (index < choosedOrnamentItemsData.Count) {
                temp.SetBaseData(choosedOrnamentItemsData[index], gameObject);
                totalMoney += choosedOrnamentItemsData[index].provideExp;
                index++;
            }
            else {
                temp.SetBaseData(null, gameObject);
            }
        }
        lblConsumeYinLiang.text = totalMoney.ToString();

        // The material total doubles as the experience to be added in the preview.
        SetPropertyAttToedData(totalMoney);
    }

    /// <summary>
    /// Previews the result of adding addExp: total experience over the next level's requirement,
    /// levels gained, and per-attribute gains.
    /// </summary>
    public void SetPropertyAttToedData(int addExp) {
        lblOrnamentLevTo.text = string.Empty;
        LevToJT.gameObject.SetActive(false);
        expSliderTo.value = 0;
        lblAddValue1To.text = string.Empty;
        lblAddValue2To.text = string.Empty;
        lblAddValue3To.text = string.Empty;

        // Restores the current-level bar before the preview overrides the text.
        if (nextStrengthUpData != null) {
            lblOrnamentExp.text = defaultOpenOrnament.OrnamentBagInfo.exp + "/" + nextStrengthUpData.exp;
            expSlider.value = (float)defaultOpenOrnament.OrnamentBagInfo.exp / nextStrengthUpData.exp;
        }
        else {
            expSlider.value = 0;
            lblOrnamentExp.text = string.Empty;
        }

        #region 

        // Collects rows of the same grade above the current level in table order; temp is the
        // level+1 row that supplies the preview denominator.
        List<OrnamentsUpTemplateVO> upDatas = new List<OrnamentsUpTemplateVO>();
        OrnamentsUpTemplateVO temp = null;
        foreach (OrnamentsUpTemplateVO data in OrnamentsUpTemplateVODataCenter.instance.array) {
            if (data.grade == defaultOpenOrnament.ornamentsTempVO.grade) {
                if (data.lv > defaultOpenOrnament.OrnamentBagInfo.lv) {
                    upDatas.Add(data);
                }
                if (data.lv == defaultOpenOrnament.OrnamentBagInfo.lv + 1) {
                    temp = data;
                }
            }
        }
        // At the top level upDatas is empty and only the reset labels remain.
        if (upDatas == null || upDatas.Count == 0) {
            return;
        }
        // Current plus added experience, shown against the next level's requirement even when it
        // exceeds it.
        int toExp = defaultOpenOrnament.OrnamentBagInfo.exp + addExp;
        int toExpSum = temp.exp;
        int addLv = upDatas[upDatas.Count - 1].lv;
        int curOrnamentExp = defaultOpenOrnament.OrnamentBagInfo.exp + addExp;
        // Walks upgrade rows in table order as ascending levels, spending pooled experience per
        // row. Example: lv 3 with exp 20 plus 200, rows lv 4 needing 100 and lv 5 needing 150:
        // pool 220 pays lv 4 (120 left), fails lv 5, so addLv = 4.
        foreach (OrnamentsUpTemplateVO data in upDatas) {
            // A pool of exactly 0 stops the walk even at a row that needs 0.
            if (curOrnamentExp > 0 && curOrnamentExp >= data.exp) {
                curOrnamentExp = curOrnamentExp - data.exp;
            }
            else {
                // If every remaining level is affordable the loop never breaks, and addLv keeps the
                // last level in upDatas.
                addLv = data.lv - 1;
                break;
            }
        }
        // Turns the reached level into a gain; in the example 4 - 3 = +1.
        addLv = addLv - defaultOpenOrnament.OrnamentBagInfo.lv;

        // Text may read beyond its denominator, e.g. 220/100.
        if (toExpSum > 0) {
            lblOrnamentExp.text = toExp + "/" + toExpSum;
            expSliderTo.value = (float)toExp / toExpSum;
        }
        // Gains are growth times levels gained: critUp 50 at +2 shows +1%, attackUp 20 at +2 shows
        // +40.
        if (addLv != 0) {
            LevToJT.gameObject.SetActive(true);
            lblOrnamentLevTo.text = "Lv.+" + addLv;

            OrnamentsTemplateVO temp2 = defaultOpenOrnament.ornamentsTempVO;
            if (temp2 != null) {
                int[] attArr = { temp2.attackUp, temp2.hpUp, temp2.hitUp, temp2.critUp, temp2.dodgeUp, temp2.tenacityup, temp2.blockup, temp2.stormup };

                for (int i = 0; i < attArr.Length; i++) {
                    if (attArr[i] != 0) {
                        // Rows fill in the same order as SetPropertyAttData, so each gain sits
                        // beside its attribute.
                        if (string.IsNullOrEmpty(lblAddValue1To.text)) {
                            lblAddValue1To.text = "+" + (i > 1 ? (attArr[i] * addLv / 100f).ToString() : (attArr[i] * addLv).ToString()) + (i > 1 ? "%" : string.Empty);
                        }
                        else if (string.IsNullOrEmpty(lblAddValue2To.text)) {
                            lblAddValue2To.text = "+" + (i > 1 ? (attArr[i] * addLv / 100f).ToString() : (attArr[i] * addLv).ToString()) + (i > 1 ? "%" : string.Empty);
                        }
                        else if (string.IsNullOrEmpty(lblAddValue3To.text)) {
                            lblAddValue3To.text = "+" + (i > 1 ? (attArr[i] * addLv / 100f).ToString() : (attArr[i] * addLv).ToString()) + (i > 1 ? "%" : string.Empty);
                        }
                    }
                }
            }
        }

        #endregion
    }

    #endregion

    #region 强化接口部分


    /// <summary>
    /// 关闭界面
    /// </summary>
    public void ClosePanel() {
        // Reverses OpenAndSetData so the chooser no longer calls into a hidden panel.
        ornamentListPanel.choosedItemEvent = null;

        gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, UpdateOrnamentInfo);    //饰品强化之后需要更新饰品数据
        ornamentListPanel.Close();
    }

    /// <summary>
    /// Needs a target below the max level; the fetched list only gates whether the chooser opens
    /// with the target and current selection.
    /// </summary>
    private void OnOpenOrnamentListClicked(UIOrnamentStrengthItem item) {
        if (defaultOpenOrnament == null || defaultOpenOrnament.OrnamentBagInfo == null) {
            return;
        }

        if (defaultOpenOrnament.OrnamentBagInfo.lv >= maxStrengthLev) {
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("OrnamentEnhanceReachMax"), null);
            return;
        }
        List<OrnamentDataInfo> choosedItems = OrnamentDataCenter.GetShiPingsNotEquipExceptKey(defaultOpenOrnament.OrnamentBagInfo.key);
        if (choosedItems != null) {
            ornamentListPanel.Open(defaultOpenOrnament, choosedOrnamentItemsData);
        }
        else {
            UIPopTipsManager.PopText(StormLocalization.Get("Ornament_Strength_NoOrnamentsNotEquip"), true, "ffffff");
        }
    }

    /// <summary>
    /// Removes the matching material by key. SetStrengthOrnaments then recomputes totalMoney and
    /// the cost label from the remaining list, so the shown cost ends as the provideExp sum.
    /// </summary>
    private void OnDeleteOrnamentClicked(UIOrnamentStrengthItem item) {
        for (int i = 0; i < choosedOrnamentItemsData.Count; i++) {
            if (item.ornamentData.OrnamentBagInfo.key == choosedOrnamentItemsData[i].OrnamentBagInfo.key) {
                totalMoney = totalMoney - item.ornamentData.ornamentsTempVO.exp;
                choosedOrnamentItemsData.Remove(choosedOrnamentItemsData[i]);
                break;
            }
        }
        lblConsumeYinLiang.text = totalMoney.ToString();

        item.SetBaseData(null, gameObject);
        SetStrengthOrnaments(choosedOrnamentItemsData);
    }


    /// <summary>
    /// 自动添加强化材料
    /// </summary>
    public void OnAutoAddClicked() {
        // Same guards as opening the chooser: a target is required and it must be below the max
        // level.
        if (defaultOpenOrnament == null || defaultOpenOrnament.OrnamentBagInfo == null) {
            return;
        }

        if (defaultOpenOrnament.OrnamentBagInfo.lv >= maxStrengthLev) {
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("OrnamentEnhanceReachMax"), null);
            return;
        }
        // Candidates exclude the target by its key.
        List<OrnamentDataInfo> choosedItems = OrnamentDataCenter.GetSPLessQualityNotEquipExceptKey(
            2, defaultOpenOrnament.OrnamentBagInfo.key);
        if (choosedItems != null && choosedItems.Count > 0) {
            // Empties slots and preview before the new choice is applied.
            SetInitStrengthOrnaments();
            // The sort order decides which candidates win the five places.
            choosedItems.Sort(OrnamentDataInfo.EnhanceChooseMaterialSortFunc);

            List<OrnamentDataInfo> thisChoosedItems = new List<OrnamentDataInfo>();
            //首先检查5个装备精华的饰品，取得最大数量饰品
            for (int i = 0; i < choosedItems.Count; i++) {
                // First pass takes up to five equipType 7 items in sorted order; the second tops
                // up with other items of grade below 4. Three type-7 items plus several grade-3
                // ones yield those three and the first two others.
                if ((choosedItems[i].ornamentsTempVO.equipType == 7) && (thisChoosedItems.Count < 5)) {
                    thisChoosedItems.Add(choosedItems[i]);
                }
            }
            //当饰品不足5个时，检查品质小于4的饰品，添加到指定数量的饰品
            if (thisChoosedItems.Count < 5) {
                for (int i = 0; i < choosedItems.Count; i++) {
                    if (choosedItems[i].ornamentsTempVO.equipType != 7 && choosedItems[i].ornamentsTempVO.grade < 4 && thisChoosedItems.Count < 5) {
                        thisChoosedItems.Add(choosedItems[i]);
                    }
                }
            }
            //添加强化饰品
            choosedOrnamentItemsData.Clear();
            // The new list replaces the selection; with fewer than five slots, extras are left
            // unslotted.
            SetStrengthOrnaments(thisChoosedItems);
        }
        else {
            UIPopTipsManager.PopText(StormLocalization.Get("Ornament_Strength_NoOrnaments"), true, "ffffff");
        }
    }

    /// <summary>
    /// 强化按钮点击事件
    /// </summary>
    public void OnQiangHuaClicked() {
        if (defaultOpenOrnament.OrnamentBagInfo.lv >= maxStrengthLev) {
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("OrnamentEnhanceReachMax"), null);
            return;
        }
        // Keys come from the filled slots, not the chosen list, so only slotted materials are
        // sent.
        materials = new List<long>();
        foreach (UIOrnamentStrengthItem item in useItems) {
            if (item.ornamentData != null && item.ornamentData.OrnamentBagInfo != null) {
                materials.Add(item.ornamentData.OrnamentBagInfo.key);
            }
        }
        if (materials.Count == 0) {
            UIPopTipsManager.PopText(StormLocalization.Get("Ornament_Strength_NoMaterials"), true, "ffffff");
            return;
        }
        // When the cost exceeds gold, the silver source panel opens instead of sending.
        if (totalMoney > RoleDataCenter.roleInfoData.roleResBean.gold) {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Silver);
            return;
        }
        // Order: slot items animate now, input is blocked, strengthEffect plays at 1.12s and the
        // request is sent at 2s, which unblocks input. Invoke looks methods up by name, so
        // renaming either breaks it.
        PlayStrengthItemEffect();
        ForceInputCtrl.ShowForceInputPanel(true);

        Invoke("SendStrengthMsgToServer", DelaySendMsgToServerTime);
        Invoke("PlayItemStrengthEffect", DelayAniPlayTime);
    }

    /// <summary>
    /// 播放有被强化的饰品的动画
    /// </summary>
    public void PlayStrengthItemEffect() {
        // Every slot is told to animate, including empty ones.
        if (useItems == null) {
            return;
        }
        for (int i = 0; i < useItems.Count; i++) {
            useItems[i].PlayItemStrengthEffect();
        }
    }

    /// <summary>
    /// 给服务器发饰品强化接口
    /// </summary>
    private void SendStrengthMsgToServer() {
        // Ends the input block started in OnQiangHuaClicked before the request goes out.
        ForceInputCtrl.ShowForceInputPanel(false);
        // Uses the materials field built when the button was clicked, not the slots' current
        // state.
        OrnamentCGMessage.CG_Streng_Ornaments(defaultOpenOrnament.OrnamentBagInfo.key, materials, true);
    }

    /// <summary>
    /// 播放饰品强化特效
    /// </summary>
    private void PlayItemStrengthEffect() {
        if (strengthEffect != null) {
            strengthEffect.Play();
        }
    }

    /// <summary>
    /// 饰品强化接口返回
    /// </summary>
    public void StrengthSuccess() {
        // Only clears materials and preview; the target's new level and experience are drawn by
        // UpdateOrnamentInfo.
        UIPopTipsManager.PopText(StormLocalization.Get("Ornament_Strength_Success"), true, "ffffff");
        SetInitStrengthOrnaments();

        AudioMgr.PlaySound(200007);
    }
    #endregion
}
