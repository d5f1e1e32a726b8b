/*
 * Lists the souls that can go into one slot and sends the install request for the chosen one.
 * _OnOpen builds the list from the bag, keeps the highest-level soul of each type, sorts them,
 * puts the equipped soul first and points the guide marker at the first row. Rows report clicks
 * through OnItemChoosed, which keeps one chosen ID and item. OnOkBtnClicked sends that ID with the
 * slot position and closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 选择神兽英灵面板(从英灵背包里选择)
/// </summary>
public class ChooseBeastSoulPanel : UIPanelCtrlBase 
{
    public UISuperGrid listGrid;
    public GameObject listItemPrefab;
    public GuideMountPointCtrl guideMountPoint;

    private int choosedSoulID;
    private ChooseBeastSoulItemCtrl choosedItem;
    private int curEquipSoulID;
    private int position;

    protected override void _OnOpen(params object[] obj)
    {
        // The guide marker stays hidden until a first row exists to attach it to.
        guideMountPoint.gameObject.SetActive(false);
        choosedSoulID = 0;
        choosedItem = null;
        // The arguments are the soul ID currently in the slot (0 for none) and the slot position.
        curEquipSoulID = (int)obj[0];
        position = (int)obj[1];

        bool[] soulTypeHaveBeenList = new bool[11];
        List<BeastSoulData> list = new List<BeastSoulData>(10);
        
        // Walks soul types 1 through 10; with an array size of 11, index 0 is unused.
        for (int i = 1; i < soulTypeHaveBeenList.Length; ++i)
        {
            if (soulTypeHaveBeenList[i])
            { continue; }

            //选出同类型最大英灵
            BeastSoulData maxLvSoul = null;
            // Keeps the first soul with the highest level of this type. On equal levels, the one
            // met earlier in dictionary order wins.
            foreach (BeastSoulData soul in GodBeastDataCenter.beastSoulDict.Values)
            {
                if (soul.tmpl.flagMold == i)
                {
                    if (maxLvSoul == null)
                    {
                        maxLvSoul = soul;
                    }
                    else if (maxLvSoul.tmpl.flagLv < soul.tmpl.flagLv)
                    {
                        maxLvSoul = soul;
                    }
                }
            }

            //如果获取到了并且不是自己装备中的
            if (maxLvSoul != null && maxLvSoul.tmpl.ID != curEquipSoulID)
            {
                // Level counts in hundreds and a lower priority adds more. Level 5 with priority
                // 20 gives 580 and level 5 with priority 40 gives 560, so the descending sort puts
                // the first ahead.
                maxLvSoul.sortValue = maxLvSoul.tmpl.flagLv * 100 + (100 - maxLvSoul.tmpl.priority);
                list.Add(maxLvSoul);
            }
            
        }

        list.Sort(CompareFunc);
        if (curEquipSoulID > 0) //添加自己装备的英灵到列表
        {
            // Inserted after sorting so the equipped soul always stays at index 0; it left the bag when it was
            // installed, so with none of it left there its row is made from its template.
            list.Insert(0, GodBeastDataCenter.GetBeasSoulDataById(curEquipSoulID) ?? new BeastSoulData { svrData = new Flag { id = curEquipSoulID }, tmpl = FlagTemplateVODataCenter.GetTemplateVO(curEquipSoulID) });
        }
        listGrid.SetInfoList<BeastSoulData>(list, listItemPrefab, false, true);

        if (listGrid.itemObjList.Count > 0)
        {
            ChooseBeastSoulItemCtrl ctrl = listGrid.itemObjList[0].GetComponent<ChooseBeastSoulItemCtrl>();
            // The guide binds to the parent of the first row's chosen mark and is moved onto the
            // mark's position.
            guideMountPoint.bindOjbect = ctrl.choosedMark.transform.parent.gameObject;
            guideMountPoint.transform.position = ctrl.choosedMark.transform.position;
            guideMountPoint.gameObject.SetActive(true);
        }
    }

    protected override void _OnClose()
    {
        if (guideMountPoint != null)
        {
            guideMountPoint.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the template's type, or 0 when the ID has no template.
    /// </summary>
    private int GetSoulType(int id)
    {
        FlagTemplateVO tmpl = FlagTemplateVODataCenter.GetTemplateVO(id);
        if (tmpl == null)
        { return 0; }

        return tmpl.flagMold;
    }

    /// <summary>
    /// 排序比较
    /// </summary>
    private int CompareFunc(BeastSoulData d1, BeastSoulData d2)
    {
        // The arguments are reversed to give a descending order by sortValue.
        return d2.sortValue.CompareTo(d1.sortValue);
    }

    public void OnItemChoosed(ChooseBeastSoulItemCtrl ctrl)
    {
        // Choosing the already-chosen soul again does nothing, so its mark tween does not replay.
        if (ctrl.soulData.tmpl.ID == choosedSoulID)
        { return; }
        choosedSoulID = ctrl.soulData.tmpl.ID;

        if (choosedItem != null)
        {
            choosedItem.ShowChoosedMark(false);
        }
        choosedItem = ctrl;
        choosedItem.ShowChoosedMark(true);
    }

    public void OnOkBtnClicked()
    {
        // Sends the chosen ID together with the slot position received on open.
        FlagCGMessage.CG_Install_Flag(choosedSoulID, position);
        CloseClick();
    }
}
