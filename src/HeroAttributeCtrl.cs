/*
 * Shows six secondary stats of a HeroAttributeBean (hit, dodge, crit, tenacity, block and storm)
 * as text on labels. SetData needs every label assigned and a non-null bean; the bean's other
 * stats are not shown.
 */
using UnityEngine;

/// <summary>
/// The secondary attributes of a hero on the formation panel.
/// </summary>
public class HeroAttributeCtrl : MonoBehaviour
{
    public UILabel labelHit;
    public UILabel labelDodge;
    public UILabel labelCrit;
    public UILabel labelTenacity;
    public UILabel labelBlock;
    public UILabel labelStorm;

    public void SetData(HeroAttributeBean data)
    {
        labelHit.text = data.hit.ToString();
        labelDodge.text = data.dodge.ToString();
        labelCrit.text = data.crit.ToString();
        labelTenacity.text = data.tenacity.ToString();
        labelBlock.text = data.block.ToString();
        labelStorm.text = data.storm.ToString();
    }
}
