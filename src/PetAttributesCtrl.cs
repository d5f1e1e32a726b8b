/*
 * Copies a pet template's combat figures into fixed labels: four base stats, eight secondary
 * stats, and a localized description looked up by the template's description ID. Each call
 * overwrites every label, so it can be rerun whenever the shown template changes.
 */
using UnityEngine;

public class PetAttributesCtrl : MonoBehaviour {
    public UILabel baseAttr1;
    public UILabel baseAttr2;
    public UILabel baseAttr3;
    public UILabel baseAttr4;

    public UILabel moreAttr1;
    public UILabel moreAttr2;
    public UILabel moreAttr3;
    public UILabel moreAttr4;
    public UILabel moreAttr5;
    public UILabel moreAttr6;
    public UILabel moreAttr7;
    public UILabel moreAttr8;

    public UILabel attrDes;

    /// <summary>
    /// Every number goes through plain ToString, so it shows exactly as stored in the template.
    /// petVO is read directly, so it must not be null.
    /// </summary>
    public void SetAttr(PetTemplateVO petVO) {
        baseAttr1.text = petVO.hp.ToString();
        baseAttr2.text = petVO.attack.ToString();
        baseAttr3.text = petVO.armor.ToString();
        baseAttr4.text = petVO.magicResistance.ToString();

        moreAttr1.text = petVO.dodge.ToString();
        moreAttr2.text = petVO.hit.ToString();
        moreAttr3.text = petVO.crit.ToString();
        moreAttr4.text = petVO.critDamage.ToString();
        moreAttr5.text = petVO.tenacity.ToString();
        moreAttr6.text = petVO.block.ToString();
        moreAttr7.text = petVO.blockValue.ToString();
        moreAttr8.text = petVO.storm.ToString();

        attrDes.text = StormLocalization.Get(petVO.propertyTypeDescribeID);
    }
}
