/*
 * Drives a two-tab ornament screen: tab 0 hands the ornament to strengthPanel, and tab 1 shows
 * refine data built here. Opening stores the ornament, picks the tab and subscribes one callback
 * to ornament and item updates. That callback rebuilds the refine view only while tab 1 is active.
 * The refine button checks things locally and then sends the bag key, and OrnamentRefineUped later
 * shows the success dialog if the result is for the same ornament. Closing unsubscribes and closes
 * the strength panel if it was showing.
 */
using UnityEngine;

/// <summary>
/// Strengthen (tab 0) and refine (tab 1) of an ornament. Opened with the ornament and the tab;
/// strengthening is done by its strengthPanel, refining here: the next refine level's materials,
/// money and the request, and the success view when the refine level goes up.
/// </summary>
public class OrnamentStrengthAndRefiningPanel : UIPanelCtrlBase
{
    public const int TAB_INDEX_STRENGTH = 0;
    public const int TAB_INDEX_REFINE = 1;

    /// <summary>
    /// Set in _OnOpen and cleared in _OnClose, so it is non-null only while the panel is open.
    /// </summary>
    public static OrnamentStrengthAndRefiningPanel instance;

    public UITabCtrl tabCtrl;
    public OrnamentStrengthPanel strengthPanel;
    public GameObject refineGroup;
    public UIIconCtrl refineOrnamentIcon;
    public UILabel lblRefineLev;
    public UILabel lblRefineMoney;
    public OrnamentRefineMaterialCollection refineMaterials;
    public OrnamentRefineSucessDlg refineSuccessDlg;
    public UIButton3 btnRefine;

    private OrnamentDataInfo ornamentData;
    /// <summary>
    /// Template for the next refine level; null means there is no further level, which disables the
    /// button and blocks the request.
    /// </summary>
    private RefineTemplateVO refineTempData;
    private int curSelTab;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        ornamentData = (OrnamentDataInfo)obj[0];
        // -1 matches no tab, so the next OnTabSelected neither returns early nor closes a strength
        // panel that was never opened.
        curSelTab = -1;
        refineSuccessDlg.gameObject.SetActive(false);
        tabCtrl.SelectTab((int)obj[1]);
        // Both data types share one callback, and _OnClose removes each with the same delegate.
        DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, OnOrnamentUpdated);
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, OnOrnamentUpdated);
    }

    protected override void _OnClose()
    {
        instance = null;
        DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, OnOrnamentUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, OnOrnamentUpdated);
        if (curSelTab == TAB_INDEX_STRENGTH)
        {
            strengthPanel.ClosePanel();
        }
    }

    /// <summary>
    /// Selecting the current tab again is ignored. Any index other than 0 takes the refine path.
    /// </summary>
    public void OnTabSelected(int select)
    {
        if (curSelTab == select)
        {
            return;
        }
        if (curSelTab == TAB_INDEX_STRENGTH)
        {
            strengthPanel.ClosePanel();
        }
        curSelTab = select;
        refineGroup.SetActive(select == TAB_INDEX_REFINE);
        if (select == TAB_INDEX_STRENGTH)
        {
            strengthPanel.OpenAndSetData(ornamentData);
        }
        else
        {
            SetRefineData();
        }
    }

    void OnOrnamentUpdated(params object[] objs)
    {
        if (curSelTab == TAB_INDEX_REFINE)
        {
            SetRefineData();
        }
    }

    /// <summary>
    /// The template of the next refine level for the ornament's grade; none means the top level.
    /// </summary>
    void SetRefineData()
    {
        OrnamentsInfo bagInfo = ornamentData.OrnamentBagInfo;
        refineOrnamentIcon.SetOrnamentWithOutName(ornamentData);
        lblRefineLev.text = bagInfo.refinelv.ToString();
        // Looks up the ornament's grade at refinelv + 1; for example, refinelv 3 asks for level 4.
        refineTempData = StaticDataCenter.GetRefineTemplateData(ornamentData.ornamentsTempVO.grade, bagInfo.refinelv + 1);
        refineMaterials.SetData(refineTempData, ornamentData);
        lblRefineMoney.text = refineTempData == null ? string.Empty : MUtils.FormatNumber(refineTempData.money);
        // Enabled only when a next level exists and the role level is at least its LimitLv.
        btnRefine.SetState(refineTempData != null && RoleDataCenter.roleInfoData.roleInfoBean.lv >= refineTempData.LimitLv);
    }

    /// <summary>
    /// Checks run in order: top level reached, both material flags, then coin amount. Only when all
    /// pass is the request sent, carrying just the bag key.
    /// </summary>
    public void OnRefineBtnClicked()
    {
        if (refineTempData == null)
        {
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("OrnamentRefineReachMax"), null);
            return;
        }
        if (!refineMaterials.isConsumeOtherMaterialEnough || !refineMaterials.isConsumeSelfMaterialEnough)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Ornament_Refine_MaterialNotEnough"), true, "ffffff");
            return;
        }
        if (!MUtils.CheckUserCoinAndShowNotice(refineTempData.money))
        {
            return;
        }
        OrnamentCGMessage.CG_Refine_Ornaments(ornamentData.OrnamentBagInfo.key);
    }

    public void OrnamentRefineUped(OrnamentsInfo oldData, OrnamentsInfo newData)
    {
        // Results for other ornaments are ignored by comparing bag keys.
        if (oldData.key != ornamentData.OrnamentBagInfo.key)
        {
            return;
        }
        refineSuccessDlg.gameObject.SetActive(true);
        refineSuccessDlg.SetData(oldData, newData);
    }
}
