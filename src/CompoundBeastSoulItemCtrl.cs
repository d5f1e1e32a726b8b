/*
 * A row in the compound list showing a soul's level, count and equipped mark. It keeps the grid's
 * item info, so the selected state it sets is stored there and restored when SetInfo redraws the
 * row.
 */
using UnityEngine;

/// <summary>
/// 碎片合成英灵背包列表之Item脚本
/// </summary>
public class CompoundBeastSoulItemCtrl : UISuperGridItemCtrl 
{
    public UIIconCtrl iconCtrl;
    public GameObject selectedMark; //当前选中框
    public GameObject equipedMark;  //英灵已装备的标记
    public BeastSoulData soulData;  //数据指针
    private UISuperGridItemInfo itemInfo; //item本身的信息及状态记录

    public override void SetInfo(UISuperGridItemInfo data)
    {
        itemInfo = data;
        // A direct cast: data that is not a BeastSoulData throws here.
        soulData = (BeastSoulData)data.mDataBase;
        iconCtrl.SetInfo(soulData.tmpl.flagLv.ToString(), soulData.svrData.count, soulData.tmpl.picture, soulData.tmpl.grade, 0);
        equipedMark.SetActive( GodBeastDataCenter.IsBeastSoulEquiped(soulData.tmpl.ID) );
        selectedMark.SetActive(itemInfo.bSelectedState);
    }

    /// <summary>
    /// 设置选中状态
    /// </summary>
    /// <param name="tf"></param>
    public override void SetSelectedState(bool tf)
    {
        selectedMark.SetActive(tf);
        // Writes the state back to the grid's record so a redraw keeps it.
        itemInfo.bSelectedState = tf;
    }
}
