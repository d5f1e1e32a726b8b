/*
 * Drives one unlock-suggestion button that takes the player to a feature panel. GetAndSetOpenState
 * enables the button and its collider only when the configured function is open; otherwise it
 * shows that function's unlock hint. On click, the function type picks a panel path, which is
 * queued through Main as the panel to open, and then the city scene starts.
 */
using UnityEngine;

/// <summary>
/// 副本中间的解锁提示框控制
/// </summary>
public class FbEnhanceSuggestCtrl : MonoBehaviour
{
    const string GO_TO_HERORECRUIT = "City/RecruitUIpanel";
    const string GO_TO_TREASURE = "City/TreasureUIPanel";
    const string GO_TO_HEROLEVELUP = "City/HeroInfoPanel";
    const string GO_TO_EQUIPENHANCE = "City/EquipEnhanceAndRefiningPanel";

    /// <summary>
    /// Each ID matches a panel path above, and OnBtnGotoClicked pairs them one to one.
    /// </summary>
    const EmFunctionID FUNC_ID_HERORECRUIT = EmFunctionID.GodClub;
    const EmFunctionID FUNC_ID_TREASURE = EmFunctionID.LookForGod;
    const EmFunctionID FUNC_ID_HEROLEVELUP= EmFunctionID.Hero;
    const EmFunctionID FUNC_ID_EQUIPENHANCE = EmFunctionID.EquipmentStrengthen;


    public EmFunctionID functionType;
    public UIButton3 button;
    public UILabel lblOpenDes;
    public UILabel lblName;
    string goToPanel;
    BoxCollider boxc;

    /// <summary>
    /// 返回是否开启并设置成有效无效
    /// </summary>
    public bool GetAndSetOpenState()
    {
        if (button == null)
            button = GetComponent<UIButton3>();
        if (boxc == null)
            boxc = GetComponent<BoxCollider>();
        NewFunctionTemplateVO tempdata = null;
        button.isEnabled = RoleDataCenter.IsFunctionOpened((int)functionType);
        // The collider follows the button state, so a locked button also stops receiving clicks.
        boxc.enabled = button.isEnabled;
        if (button.isEnabled)
        {
            lblOpenDes.gameObject.SetActive(false);
            lblName.gameObject.SetActive(true);
        }
        else
        {
            tempdata = NewFunctionTemplateVODataCenter.GetTemplateVO((int)functionType);
            lblOpenDes.gameObject.SetActive(true);
            // If no template exists for the function, the hint label stays visible with whatever
            // text it already had.
            if (tempdata != null)
            {
                lblOpenDes.text = StormLocalization.Get(tempdata.clickTips);
            }
            lblName.gameObject.SetActive(true);
        }
        return button.isEnabled;
    }

    public void OnBtnGotoClicked()
    {
        switch (functionType)
        {
            case EmFunctionID.GodClub: goToPanel = GO_TO_HERORECRUIT; break;
            case EmFunctionID.LookForGod: goToPanel = GO_TO_TREASURE; break;
            case EmFunctionID.Hero: goToPanel = GO_TO_HEROLEVELUP; break;
            case EmFunctionID.EquipmentStrengthen: goToPanel = GO_TO_EQUIPENHANCE; break;
        }
        if (functionType == EmFunctionID.Hero)
        {
            // Only the hero panel gets the extra arguments 2 and 0.
            Main.SetChangeScenePanel(goToPanel, 2, 0);
        }
        else
        {
            Main.SetChangeScenePanel(goToPanel);
        }        
        Main.StartCityScene();
    }
}
