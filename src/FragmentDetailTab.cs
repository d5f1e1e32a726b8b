/*
 * Detail tab for a bag fragment. RefreshDetail stores the fragment for the compose button. When
 * the fragment has a template, it also fills the name, type, one attribute line, a count/stack
 * progress label and the compose button state. onSynthesisClick then sends a compose request with
 * the stored fragment's bag key.
 */
using UnityEngine;


public class FragmentDetailTab : MonoBehaviour
{   
    FragmentDataInfo fragmentDataInfo;   
    public UILabel nameLabel;
    public UILabel level;
    public UILabel description;
    public UILabel type; 
    public UILabel property1;
    public UILabel property1num;
    public UILabel fragLabel;
    public UILabel synthesisLabel;
    public GameObject stars; 
    public UIIconCtrl icon;
    public UIButton button; 

    public void RefreshDetail(FragmentDataInfo info)
    {       
        fragmentDataInfo = info;
        EquipTemplateVO equipTemplateVO = info.fragmentTemplateVO;
        if (equipTemplateVO != null)
        {
            // values and propertyType are parallel arrays: entry i of one is labeled by entry i of
            // the other.
            int[] values = new int[] { equipTemplateVO.attack, equipTemplateVO.magicResistance, equipTemplateVO.armor, equipTemplateVO.hp };
            string[] propertyType = new string[] { "EquipRefineType1", "EquipRefineType10", "EquipRefineType2", "EquipRefineType3" };
            
            icon.SetFragmentWithOutName(fragmentDataInfo);

            nameLabel.text = MUtils.GetHeroQualityColor(equipTemplateVO.grade) + StormLocalization.Get(equipTemplateVO.nameID) + "[-]";
            fragLabel.text = MUtils.GetHeroQualityColor(equipTemplateVO.grade) + "(" + StormLocalization.Get("Bag_tab_Fragment") + ")[-]";            
            description.text = StormLocalization.Get(equipTemplateVO.typeID);
            type.text = StormLocalization.Get("equipment" + equipTemplateVO.equipType);
            // Only the first nonzero value is shown, checked in the order attack, magic
            // resistance, armor, hp.
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] != 0)
                {
                    property1.text = StormLocalization.Get(propertyType[i])+":";
                    property1num.text = MUtils.FormatNumber(values[i]);
                    break;
                }
            }
            // The label is green once count reaches stack and red otherwise; 12 of 30 shows
            // "12/30" in red.
            if (fragmentDataInfo.fragmentBagInfo.count >= fragmentDataInfo.fragmentTemplateVO.stack)
            {
                synthesisLabel.text = "[00ff00]" + string.Format("{0}/{1}", fragmentDataInfo.fragmentBagInfo.count, fragmentDataInfo.fragmentTemplateVO.stack) + "[-]";
            }
            else
            {
                synthesisLabel.text = "[ff0000]" + string.Format("{0}/{1}", fragmentDataInfo.fragmentBagInfo.count, fragmentDataInfo.fragmentTemplateVO.stack) + "[-]";
            }

            // Composing is allowed only at count >= stack. This is the same test used for the
            // color above and for the FragmentDataInfo ordering.
            if (fragmentDataInfo.fragmentBagInfo.count < fragmentDataInfo.fragmentTemplateVO.stack)
            {
                button.isEnabled = false;
            }
            else
            {
                button.isEnabled = true;
            }
        }
    }

    #region 按钮响应函数
    public void onSynthesisClick()
    {
        TDDebug.LogUI("onSynthesisClick");
        // The field stays null until RefreshDetail has run once.
        if (fragmentDataInfo != null)
        {
            BagInfoCGMessage.CG_Compose_BagInfo(fragmentDataInfo.fragmentBagInfo.key, true);
        }
    }
    #endregion
}
