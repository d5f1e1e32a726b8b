/*
 * Shows one refine attribute line. The name is localized from "EquipRefineType" plus valueType,
 * and the value is curValue plus GetTotal(starLev, baseValue).
 */
using UnityEngine;

public class EquipRefiningAtt : MonoBehaviour {

    public UILabel lblAtt;
    public UILabel lblValue;
    public void SetData(int valueType, int curValue, int baseValue, int starLev)
    {
        lblAtt.text = StormLocalization.Get("EquipRefineType" + valueType)+":";

        lblValue.text = (curValue+GetTotal(starLev,baseValue)).ToString();
    }

    /// <summary>
    /// Multiplies baseValue by 1 plus a term for each g from grade down to 2: 1 + GetPercent of
    /// limit template g-1, skipping missing templates. Grade 1 returns baseValue, grade 0 or below
    /// returns 0, and the cast truncates.
    /// </summary>
    public static int GetTotal(int grade, int baseValue)
    {
        if (grade <= 0)
        {
            return 0;
        }
        float botton = 0;
        for (; grade > 1; grade--)
        {
            SuccinctslimitTemplateVO succinctslimitTemplateVO = SuccinctslimitTemplateVODataCenter.GetTemplateVO(grade - 1, false);
            if (succinctslimitTemplateVO != null)
            {
                botton += (1+StaticDataCenter.GetPercent(succinctslimitTemplateVO.succinctStagelimit));
            }

        }
        botton += 1;
        return (int)(baseValue * botton);
    }
}
