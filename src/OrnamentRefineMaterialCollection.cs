/*
 * Lays out the material slots for a refine step. SetData takes the refine template and the
 * ornament being refined. It fills the first slot with the template's item cost and, when the
 * template asks for ornaments, the second slot with copies of the ornament itself. Each slot
 * reports whether the player owns enough; the results are kept in two public flags, next to id and
 * type pairs used for opening the material source panel. Unused slots are hidden, and
 * ReRankPosition moves the visible ones to fixed local positions.
 */
using System.Collections.Generic;
using UnityEngine;


public class OrnamentRefineMaterialCollection : MonoBehaviour
{
    public List<OrnamentRefineMaterialItem> ornamentItems;
    //要消耗的饰品数据
    private OrnamentDataInfo ornamentData;
    //当前饰品要精炼的模版数据
    private RefineTemplateVO refineTempData;


    /// <summary>
    /// Fixed local slot positions, chosen in ReRankPosition by how many slots are visible.
    /// </summary>
    Vector3 PosCenterVec = new Vector3(63f, -160f, 0f);
    Vector3 PosLeftTopVec = new Vector3(-155f, 89f, 0f);
    Vector3 PosLeftDownVec = new Vector3(-235f, -110f, 0f);
    Vector3 PosRightTopVec = new Vector3(279f, 89f, 0f);
    Vector3 PosRightDownVec = new Vector3(370f, -110f, 0f);

    [HideInInspector]
    public bool isConsumeOtherMaterialEnough;
    [HideInInspector]
    public bool isConsumeSelfMaterialEnough;


    //用来处理鼠标点击显示来源面板的数据
    [HideInInspector]
    public object[] ConsumeOtherMaterial = new object[2];
    [HideInInspector]
    public object[] ConsumeSelfMaterial = new object[2];


    //每次显示的item数量，用来刷新布局
    private int preShowItemNum = -1;

    public void SetData(RefineTemplateVO refineTemp, OrnamentDataInfo serverData)
    {
        refineTempData = refineTemp;
        ornamentData = serverData;
        // At most two slots are filled here. The other material is always filled; the ornament
        // itself only when refineTempData.ornaments is above zero. For example, ornaments 0 leaves
        // one visible slot, which is placed at the centre.
        int showItemNum = 2;
        // Both flags start true, so a missing template or an unused slot does not count as a
        // shortage.
        isConsumeOtherMaterialEnough = true;
        isConsumeSelfMaterialEnough = true;
        if (refineTempData != null)
        {
            isConsumeOtherMaterialEnough = ornamentItems[0].SetConsumeMaterialItemInfo(refineTempData.itmeNum, refineTempData.itmeType,
                refineTempData.itmeID, ornamentData.OrnamentBagInfo);
            ConsumeOtherMaterial = new object[] { refineTempData.itmeID, refineTempData.itmeType };
            if (refineTempData.ornaments > 0)
            {
                // Kind 14 is passed with the ornament's own ornamentsID, so this slot counts spare
                // copies of the ornament being refined.
                isConsumeSelfMaterialEnough = ornamentItems[1].SetConsumeMaterialItemInfo(refineTempData.ornaments, 14, 
                    ornamentData.ornamentsTempVO.ornamentsID, ornamentData.OrnamentBagInfo);
                ConsumeSelfMaterial = new object[] { ornamentData.ornamentsTempVO.ornamentsID, 14 };
            }
            else
            {
                showItemNum--;
            }

            for (int i = 0; i < ornamentItems.Count; i++)
            {
                ornamentItems[i].gameObject.SetActive(i < showItemNum ? true : false);
            }
            ReRankPosition(showItemNum);
        }
        else
        {
            // Without a refine template, every slot is hidden.
            for (int i = 0; i < ornamentItems.Count; i++)
            {
                ornamentItems[i].gameObject.SetActive(false);
            }
            ReRankPosition(0);
        }
    }

    private void ReRankPosition( int num)
    {
        // Positions are rewritten only when the visible count changes. preShowItemNum starts at
        // -1, so the first call always lays out the slots.
        if (preShowItemNum == num)
        {
            return;
        }
        preShowItemNum = num;
        // With zero visible slots, no positions are changed.
        if (num == 0)
        {
        }
        else if (num == 1)
        {
            ornamentItems[0].transform.localPosition = PosCenterVec;
        }
        else if (num == 2)
        {
            ornamentItems[0].transform.localPosition = PosLeftDownVec;
            ornamentItems[1].transform.localPosition = PosRightDownVec;
        }
        else if (num == 3)
        {
            ornamentItems[0].transform.localPosition = PosLeftDownVec;
            ornamentItems[1].transform.localPosition = PosCenterVec;
            ornamentItems[2].transform.localPosition = PosRightDownVec;
        }
        else if (num == 4)
        {
            ornamentItems[0].transform.localPosition = PosLeftDownVec;
            ornamentItems[1].transform.localPosition = PosRightDownVec;
            ornamentItems[2].transform.localPosition = PosLeftTopVec;
            ornamentItems[3].transform.localPosition = PosRightTopVec;
        }
        else if (num == 5)
        {
            ornamentItems[0].transform.localPosition = PosLeftDownVec;
            ornamentItems[1].transform.localPosition = PosRightDownVec;
            ornamentItems[2].transform.localPosition = PosCenterVec;
            ornamentItems[3].transform.localPosition = PosLeftTopVec;
            ornamentItems[4].transform.localPosition = PosRightTopVec;
        }
    }
}
