/*
 * A row in the soul-choosing list. SetInfo draws the soul from the grid's data, marks it when it
 * is equipped and, in that case, selects it at once through ChooseBeastSoulPanel. Clicking calls
 * the same panel method, which owns the single selection and turns the chosen marks on and off
 * through ShowChoosedMark.
 */
using UnityEngine;

/// <summary>
/// 选择神兽列表页签之Item脚本
/// </summary>
public class ChooseBeastSoulItemCtrl : UISuperGridItemCtrl 
{
    public UIIconCtrl iconCtrl;
    public UILabel attributeLabel;
    public GameObject equipedMark;
    public GameObject choosedMark;
    public TweenAlpha choosedMarkTween;
    public BeastSoulData soulData; //数据指针


    public override void SetInfo(UISuperGridItemInfo data)
    {
        soulData = data.mDataBase as BeastSoulData;
        // Items whose data is not a BeastSoulData log an error and stay unfilled.
        if (soulData == null)
        {
            Debug.LogError("soul data is null");
            return;
        }
        FlagTemplateVO tmpl = soulData.tmpl;
        string name = string.Format("{0}{1}[-]",
            MUtils.GetItemQualityColor(tmpl.grade),
            StormLocalization.Get(tmpl.flagNameID)); //名字颜色取得的颜色含有“0x“
        iconCtrl.SetInfo(name, tmpl.flagLv, tmpl.picture, tmpl.grade, 0);

        attributeLabel.text = string.Format("{0}：{1:0.#}%",
            GodBeastDataCenter.GetAttributeName(tmpl.effectType),
            tmpl.effectValue / 100f);

        // An equipped soul starts as the selection, so opening the list highlights the soul
        // already in the slot.
        if (GodBeastDataCenter.IsBeastSoulEquiped(soulData.tmpl.ID))
        {
            ShowChoosedMark(true);
            equipedMark.SetActive(true);
            OnSelectBtnClicked(); //设置初始选中为装备的英灵
        }
        else
        {
            ShowChoosedMark(false); //默认设置为非选中状态
            equipedMark.SetActive(false);
        }
    }

    public void OnSelectBtnClicked()
    {
        // Finds the open panel by its path and lets it update the selection; the item itself keeps
        // no selected flag.
        UIPanelCtrlBase panel = UIPanelManagerLocal.instance.GetPanel("City/ChooseBeastSoulPanel");
        ChooseBeastSoulPanel p = panel as ChooseBeastSoulPanel;
        p.OnItemChoosed(this);
    }

    public void ShowChoosedMark(bool visiable)
    {
        choosedMark.SetActive(visiable);
        if (visiable)
        {
            // Rewinds the tween so the mark's fade replays each time it is shown.
            choosedMarkTween.ResetToBeginning();
            choosedMarkTween.PlayForward();
        }
    }
}
