/*
 * Fills a refine-result dialog for one equipment piece. SetData looks up the equipment by key,
 * shows the same picture and quality background on both sides, and uses the refine level minus one
 * and the current level as the before and after values. SetUpPropertyAttData then shows the refine
 * attribute's name and the percentages at those two levels. OnClick hides the dialog.
 */
using UnityEngine;

/// <summary>
/// 精炼结果消息弹出框
/// </summary>
public class EquipRefineSucessDlg : MonoBehaviour
{
    public UIImageCtrl upFromEquipImage;
    public UIImageCtrl upToEquipImage;
    public UISprite upFromEquipQualityBg;
    public UISprite upToEquipQualityBg;
    public UILabel upFromEquipStar;
    public UILabel upToEquipStar;

    public UILabel lblProperty;
    public UILabel lblNow;
    public UILabel lblNext;

    public void SetData(EquipRefineInfo oldData)
    {
        EquipDataInfo equipItemInfo = BagDataCenter.GetEquipByKey(oldData.equipFinishSuccinct.key);
        EquipTemplateVO equipTmp = equipItemInfo.equipTemplateVO;

        upFromEquipImage.SetImage(equipTmp.piture);
        upToEquipImage.SetImage(equipTmp.piture);
        upFromEquipQualityBg.spriteName = MUtils.GetQualityBgName(equipTmp.grade, equipTmp.isGold == 1);
        upToEquipQualityBg.spriteName = MUtils.GetQualityBgName(equipTmp.grade, equipTmp.isGold == 1);
        // The "from" side is the current refine level minus one, so a piece now at level 4 shows 3
        // → 4.
        upFromEquipStar.text = (BagDataCenter.GetEquipRefineLev(oldData.equipFinishSuccinct.key) - 1).ToString();
        upToEquipStar.text = BagDataCenter.GetEquipRefineLev(oldData.equipFinishSuccinct.key).ToString();

        SetUpPropertyAttData(equipTmp, oldData);
    }

    /// <summary>
    /// 设置升级属性界面
    /// </summary>
    private void SetUpPropertyAttData(EquipTemplateVO equipTmp, EquipRefineInfo equipData)
    {
        advanceTemplateVO equipRefineTmpNow = StaticDataCenter.GetAdvanceTemplateVO(equipTmp.equipID, BagDataCenter.GetEquipRefineLev(equipData.equipFinishSuccinct.key) - 1);
        advanceTemplateVO equipRefineTmpNext = StaticDataCenter.GetAdvanceTemplateVO(equipTmp.equipID, BagDataCenter.GetEquipRefineLev(equipData.equipFinishSuccinct.key));

        // The attribute type comes from the previous level's template, or the current one if that
        // is missing, or 0 if both are.
        int succintType = equipRefineTmpNow != null ? equipRefineTmpNow.succinct : (equipRefineTmpNext != null ? equipRefineTmpNext.succinct : 0);
        lblProperty.text = StormLocalization.Get("EquipRefineType" + succintType.ToString()) + "：";

        // Stored values are in hundredths of a percent, so 250 shows as "2.5%"; a missing template
        // shows "0%".
        lblNow.text = equipRefineTmpNow != null ? (equipRefineTmpNow.value / 100.0f).ToString() + "%" : "0%";
        lblNext.text = equipRefineTmpNext != null ? (equipRefineTmpNext.value / 100.0f).ToString() + "%" : "0%";
    }

    public void OnClick()
    {
        gameObject.SetActive(false);
    }
}
