/*
 * Lays out the chip slots needed to compose one ornament and plays their compose effects. SetData
 * takes the ornament's stack as the chip count; SetDetailInfo fills that many slots with each
 * chip's template and bag entry, hides the rest, and ReRankPosition applies the position table for
 * that count.
 */
using System.Collections.Generic;
using UnityEngine;

//装备碎片合成控件集合
[ExecuteInEditMode]
public class UIOrnamentSuiPianCollection : MonoBehaviour {

    public List<UIOrnamentSuiPianItem> ornamentItems;

    [HideInInspector]
    public OrnamentDataInfo ornamentData;

    /// <summary>
    /// Last count laid out; it lets ReRankPosition skip repeated layouts.
    /// </summary>
    private int preShowItemNum = 0;

    public Vector3[] Num3PosVec = new Vector3[3];
    public Vector3[] Num4PosVec = new Vector3[4];
    public Vector3[] Num5PosVec = new Vector3[5];
    public Vector3[] Num6PosVec = new Vector3[6];

    public void SetData(OrnamentDataInfo data)
    {
        this.ornamentData = data;
        if (ornamentData != null)
        {
            SetDetailInfo(ornamentData.ornamentsTempVO.stack);
        }
    }

    public void PlayEffect()
    {
        if (ornamentData == null)
            return;

        // Assumes ornamentItems holds at least stack entries.
        for (int i = 0; i < ornamentData.ornamentsTempVO.stack; i++)
        {
            ornamentItems[i].PlayItemComposeEffect();
        }
    }
    
    private void SetDetailInfo( int num)
    {

        for (int i = 0; i < num; i++)
        {
            // Chip IDs are ornamentsID * 100 + slot number. For example, ornamentsID 42 with stack
            // 4 looks up chips 4201 to 4204.
            OrnamentChipsDataInfo chip = OrnamentDataCenter.GetOrnamentChipsInBag(ornamentData.ornamentsTempVO.ornamentsID * 100 + i + 1);
            ornamentItems[i].SetData(OrnamentsTemplateVODataCenter.GetTemplateVO(ornamentData.ornamentsTempVO.ornamentsID * 100 + i + 1), chip);
        }

        for (int i = num; i < ornamentItems.Count;i++ )
        {
            ornamentItems[i].SetData(null,null);
        }

        ReRankPosition(num);
    }

    /// <summary>
    /// Only counts 3 to 6 have position tables; any other count keeps the current positions.
    /// </summary>
    void ReRankPosition(int num)
    {
        if(preShowItemNum == num)
            return;
        preShowItemNum = num;
        if (num == 6)
        {
            for (int i = 0; i < 6; ++i)
            {
                ornamentItems[i].transform.localPosition = Num6PosVec[i];
            }
        }
        else if (num == 5)
        {
            for (int i = 0; i < 5; ++i)
            {
                ornamentItems[i].transform.localPosition = Num5PosVec[i];
            }
        }
        else if (num == 4)
        {
            for (int i = 0; i < 4; ++i)
            {
                ornamentItems[i].transform.localPosition = Num4PosVec[i];
            }
        }
        else if (num == 3)
        {
            for (int i = 0; i < 3; ++i)
            {
                ornamentItems[i].transform.localPosition = Num3PosVec[i];
            }
        }
    }
}
