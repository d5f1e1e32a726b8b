/*
 * Fills a fixed row of buff icon slots from a list of buff IDs: slot i shows buff i. Slots past
 * the end of the list are hidden, and so is every slot when the list is null.
 */
using UnityEngine;
using System.Collections.Generic;


public class PvpPanelBuff : MonoBehaviour
{
	public UIImageCtrl[] buffIcons;


    public void UpdateBuff(List<int> buffList)
    {
        for (int i = 0; i < buffIcons.Length; i++)
        {
            if (buffList != null && i < buffList.Count)
            {
                SkillBuffTemplateVO vo = SkillBuffTemplateVODataCenter.GetTemplateVO(buffList[i]);
                // An ID without a template leaves its slot as it was; an iconId of 0 or less
                // activates the slot without changing its image.
                if (vo != null)
                {
                    buffIcons[i].gameObject.SetActive(true);
                    if (vo.iconId > 0)
                    {
                        buffIcons[i].SetImage(vo.iconId);
                    }
                }
            }
            else
            {
                buffIcons[i].gameObject.SetActive(false);
            }
        }
    }
}
