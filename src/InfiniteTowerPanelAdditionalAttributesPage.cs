/*
 * Fills the ten bonus attribute labels from the server's bonus list. SetData sends each positive
 * entry to SetAttribute, which maps type codes 1 to 10 to labels. Every code that had no positive
 * entry is then shown as +0%.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfiniteTowerPanelAdditionalAttributesPage : MonoBehaviour
{
    public UILabel tinacity;
    public UILabel hp;
    public UILabel magDefense;
    public UILabel critical;
    public UILabel parry;
    public UILabel attack;
    public UILabel phyDefense;
    public UILabel dodge;
    public UILabel hitRate;
    public UILabel storm;

    public void SetData(List<AddAtt> attList)
    {
        if (attList == null) {
            return;
        }

        // Index 0 is never set. The reset loop passes it to SetAttribute, which ignores it. Codes
        // above 10 with a positive value reach SetAttribute but match no label.
        bool[] flag = new bool[11];
        foreach (AddAtt addAtt in attList){
            if (addAtt.attvalue > 0) {
                // If a type appears more than once, the later entry overwrites the label.
                SetAttribute(addAtt.atttype, addAtt.attvalue);
                if(addAtt.atttype > 0 && addAtt.atttype < flag.Length) {
                    flag[addAtt.atttype] = true;
                }
            }
        }

        for (int i = 0; i < flag.Length; i++) {
            if (!flag[i]) {
                SetAttribute(i, 0);
            }
        }
    }


    private void SetAttribute(int type, int value)
    {  // 之前写的网络协议第一个属性是1 
        // Values are in hundredths of a percent. For example, 250 becomes "+2.5%" and 300 becomes
        // "+3%".
        string strValue = string.Format("+{0:0.##}%", value / 100f);
        if (type == 1) {
            hp.text = strValue;
        } else if (type == 2) {
            attack.text = strValue;
        }
        else if (type == 3) {
            magDefense.text = strValue;
        }
        else if (type == 4) {
            phyDefense.text = strValue;
        }
        else if (type == 5) {
            dodge.text = strValue;
        }
        else if (type == 6) {
            critical.text = strValue;
        }
        else if (type == 7) {
            hitRate.text = strValue;
        }
        else if (type == 8) {
            tinacity.text = strValue;
        }
        else if (type == 9) {
            parry.text = strValue;
        }
        else if (type == 10) {
            storm.text = strValue;
        }
    }


    public void OnClick()
    {
        gameObject.SetActive(false);
    }
}
