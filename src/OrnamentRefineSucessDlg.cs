/*
 * Fills the refine success dialog. The before and after icons both use the ornament's template
 * picture and quality background, and the star labels show the old and new refine levels. Up to
 * three property rows compare the old level's refine attributes with the next level's values.
 * Clicking hides the dialog.
 */
using UnityEngine;


public class OrnamentRefineSucessDlg : MonoBehaviour
{
    public UIImageCtrl upFromOrnamentImage;
    public UIImageCtrl upToOrnamentImage;
    public UISprite upFromOrnamentQualityBg;
    public UISprite upToOrnamentQualityBg;
    public UILabel upFromOrnamentStar;
    public UILabel upToOrnamentStar;

    public UILabel lblProperty1;
    public UILabel lbl1Now;
    public UILabel lbl1Next;

    public UILabel lblProperty2;
    public UILabel lbl2Now;
    public UILabel lbl2Next;

    public UILabel lblProperty3;
    public UILabel lbl3Now;
    public UILabel lbl3Next;

    public NumberEffect upgrodeToPower;

    public void SetData(OrnamentsInfo oldData, OrnamentsInfo newData)
    {
        // The template is looked up from oldData.itemId; newData supplies only its refine level.
        OrnamentsTemplateVO ornaTemp = OrnamentsTemplateVODataCenter.GetTemplateVO(oldData.itemId, true);
        upFromOrnamentImage.SetImage(ornaTemp.piture);
        upToOrnamentImage.SetImage(ornaTemp.piture);
        upFromOrnamentQualityBg.spriteName = MUtils.GetQualityBgName(ornaTemp.grade, ornaTemp.isGold == 1);
        upToOrnamentQualityBg.spriteName = MUtils.GetQualityBgName(ornaTemp.grade, ornaTemp.isGold == 1);
        upFromOrnamentStar.text = oldData.refinelv.ToString();
        upToOrnamentStar.text = newData.refinelv.ToString();

        SetUpPropertyAttData(oldData);
    }

    private void SetUpPropertyAttData(OrnamentsInfo oldData)
    {
        // All rows are cleared first, because a row is filled only while its Now label is empty.
        lblProperty1.text = string.Empty;
        lbl1Now.text = string.Empty;
        lbl1Next.text = string.Empty;
        lblProperty2.text = string.Empty;
        lbl2Now.text = string.Empty;
        lbl2Next.text = string.Empty;
        lblProperty3.text = string.Empty;
        lbl3Now.text = string.Empty;
        lbl3Next.text = string.Empty;

        OrnamentsTemplateVO ornaVO = OrnamentsTemplateVODataCenter.GetTemplateVO(oldData.itemId, true);
        OrnamentsInfo serverVO = oldData;
        OrnamentsRefineTemplateVO tempVO = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornaVO.ornamentsID, serverVO.refinelv);
        OrnamentsRefineTemplateVO tempVONext = null;
        // Grade 3 ornaments use bluerefiningLimit and the others use refiningLimit. The next
        // level's template is read only below that limit, so at the limit every new value stays 0
        // and no row is shown.
        int refineLimit = (ornaVO.grade == 3) ? StaticDataCenter.GetConstVO().bluerefiningLimit : StaticDataCenter.GetConstVO().refiningLimit;
        if (serverVO.refinelv < refineLimit)
        {
            tempVONext = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornaVO.ornamentsID, serverVO.refinelv + 1);
        }

        // Values go into fixed slots in the order of attributesTyppID, so index i in both arrays
        // and in the key array describes the same attribute.
        int[] oldAttributes = new int[8];
        if (tempVO != null)
        {
            oldAttributes[0] = tempVO.attackUp2;
            oldAttributes[1] = tempVO.hpUp2;
            oldAttributes[2] = tempVO.hitUp2;
            oldAttributes[3] = tempVO.critUp2;
            oldAttributes[4] = tempVO.dodgeUp2;
            oldAttributes[5] = tempVO.tenacityup2;
            oldAttributes[6] = tempVO.blockUp2;
            oldAttributes[7] = tempVO.stormUp2;
        }

        int[] newAttributes = new int[8];
        if (tempVONext != null)
        {
            newAttributes[0] = tempVONext.attackUp2;
            newAttributes[1] = tempVONext.hpUp2;
            newAttributes[2] = tempVONext.hitUp2;
            newAttributes[3] = tempVONext.critUp2;
            newAttributes[4] = tempVONext.dodgeUp2;
            newAttributes[5] = tempVONext.tenacityup2;
            newAttributes[6] = tempVONext.blockUp2;
            newAttributes[7] = tempVONext.stormUp2;
        }

        string[] attributesTyppID = { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4",
        "EquipRefineType6", "EquipRefineType5", "EquipRefineType8", "EquipRefineType9"};

        // Only attributes with a nonzero next value are shown, filling rows 1 to 3 in order; any
        // beyond the third are dropped. Values are in hundredths of a percent, so 250 shows as
        // 2.5%.
        for (int i = 0; i < oldAttributes.Length; i++)
        {
            if (newAttributes[i] != 0)
            {
                if (string.IsNullOrEmpty(lbl1Now.text))
                {
                    lblProperty1.text = StormLocalization.Get(attributesTyppID[i]) + ":";
                    lbl1Now.text = (oldAttributes[i] / 100f).ToString() + "%";
                    lbl1Next.text = (newAttributes[i] == 0) ? lbl1Now.text : (newAttributes[i] / 100f).ToString() + "%";
                }
                else if (string.IsNullOrEmpty(lbl2Now.text))
                {
                    lblProperty2.text = StormLocalization.Get(attributesTyppID[i]) + ":";
                    lbl2Now.text = (oldAttributes[i] / 100f).ToString() + "%";
                    lbl2Next.text = (newAttributes[i] == 0) ? lbl2Now.text : (newAttributes[i] / 100f).ToString() + "%";
                }
                else if (string.IsNullOrEmpty(lbl3Now.text))
                {
                    lblProperty3.text = StormLocalization.Get(attributesTyppID[i]) + ":";
                    lbl3Now.text = (oldAttributes[i] / 100f).ToString() + "%";
                    lbl3Next.text = (newAttributes[i] == 0) ? lbl3Now.text : (newAttributes[i] / 100f).ToString() + "%";
                }
            }
        }
    }

    public void OnClick()
    {
        gameObject.SetActive(false);
    }
}
