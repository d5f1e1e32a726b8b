/*
 * Shows the harem overview: it asks the server for harem state, sums the skill bonus each owned
 * harem grants per attribute type into four labels, and fills a grid with one entry per template,
 * owned ones first by descending favor. Server replies come through DynamicDataCenter callbacks
 * registered in _OnOpen and removed in _OnClose; award and interaction notices only send a fresh
 * info request, so the labels and the grid are always redrawn from Show_Harem_Info.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIHaremPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Skill type codes compared with skillType1 to skillType5 in GetOnetypeValue; unlockstatus is
    /// the haremStatu value that counts a harem as owned.
    /// </summary>
    private const int attactType = 1;
    private const int pyhsicType = 2;
    private const int magicType = 10;
    private const int hpType = 3;
    private const int unlockstatus = 1;

    public UILabel interactLabel;
    public UILabel attackLabel;
    public UILabel hpLabel;
    public UILabel physicLabel;
    public UILabel magicLabel;
    public UISuperGrid grid;
    public GameObject itemPerfab;

    private HaremConstantTemplateVO constantHarem;

    public List<HaremTemplateVO> HareList = new List<HaremTemplateVO>();

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        if (constantHarem == null)
        {
            // The first row of the constant table is read once and kept; it supplies the
            // interaction limit.
            constantHarem = HaremConstantTemplateVODataCenter.instance.array[0];
        }

        DynamicDataCenter.RequestData(EmDataType.Show_Harem_Info, Show_Harem_Info, true);
        DynamicDataCenter.RequestData(EmDataType.Harem_Award, RefreshdatafromServer, true);
        DynamicDataCenter.RequestData(EmDataType.Harem_Interact, RefreshdatafromServer, true);

        // Sends the first info request; its reply is handled by Show_Harem_Info.
        RefreshdatafromServer();

        // The template list is fetched only when empty, so a list already set on the panel is
        // kept.
        if (HareList == null || HareList.Count == 0)
        {
            HareList = StaticDataCenter.GetAllHaremListData();
        }
    }

    private void RefreshdatafromServer(params object[] paras)
    {
        HaremCGMessage.CG_Show_Harem_Info(true);
    }

    private void Show_Harem_Info(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }

        GC_Show_Harem_Info_Msg msg = paras[0] as GC_Show_Harem_Info_Msg;
        // Shows interactions left over the limit, e.g. a limit of 5 with 2 used gives "3/5".
        interactLabel.text = string.Format("{0}/{1}", constantHarem.interactionTimes - msg.interactNum, constantHarem.interactionTimes);
        hpLabel.text = GetCountTypeNum(hpType, msg.harems) + string.Empty;
        attackLabel.text = GetCountTypeNum(attactType, msg.harems) + string.Empty;
        magicLabel.text = GetCountTypeNum(magicType, msg.harems) + string.Empty;
        physicLabel.text = GetCountTypeNum(pyhsicType, msg.harems) + string.Empty;
        SetViewInfo(msg.harems,msg.interactNum);
    }

    private int GetCountTypeNum(int type, List<Harem> harems)
    {
        int result = 0;
        foreach (Harem Harm in harems)
        {
            HaremTemplateVO hto = HaremTemplateVODataCenter.GetTemplateVO(Harm.haremId);
            result += GetOnetypeValue(type, hto, Harm.favor);
        }

        return result;
    }

    private int GetOnetypeValue(int type, HaremTemplateVO hto, int favor)
    {
        int result = 0;
        // Skills count only once favor reaches skillLiking, and each slot only once the role level
        // reaches its unlock level.
        if (favor < hto.skillLiking)
        {
            return result;
        }
        int level = RoleDataCenter.roleInfoData.roleInfoBean.lv;

        if (hto.skillType1 == type && level >= hto.unlockLevel1)
        {
            result += hto.skillParameter1;
        }

        if (hto.skillType2 == type && level >= hto.unlockLevel2)
        {
            result += hto.skillParameter2;
        }

        if (hto.skillType3 == type && level >= hto.unlockLevel3)
        {
            result += hto.skillParameter3;
        }

        if (hto.skillType4 == type && level >= hto.unlockLevel4)
        {
            result += hto.skillParameter4;
        }

        if (hto.skillType5 == type && level >= hto.unlockLevel5)
        {
            result += hto.skillParameter5;
        }

        // The sum is scaled in whole tenths of favor/upperLimit with integer division: favor 750
        // of 1000 gives rate 7, so a summed 50 becomes 35; favor 99 of 1000 gives rate 0.
        int rate = favor * 10 / hto.upperLimit;
        result = result * rate / 10;
        return result;
    }

    private void SetViewInfo(List<Harem> ownList,int interactTime)
    {
        List<SingleHaremData> result = new List<SingleHaremData>();

        List<SingleHaremData> unlockList = new List<SingleHaremData>();
        List<SingleHaremData> lockList = new List<SingleHaremData>();

        foreach (HaremTemplateVO single in HareList)
        {
            SingleHaremData dataVo = new SingleHaremData();
            dataVo.haremdata = single;
            Harem hm = GetOneActiveHarem(dataVo.haremdata.heroID, ownList);
            dataVo.interactTime = interactTime;
            if (hm != null)
            {
                dataVo.isUnlock = true;
                dataVo.fitNum = hm.favor;
                unlockList.Add(dataVo);
            }
            else
            {
                dataVo.isUnlock = false;
                dataVo.fitNum = 0;
                lockList.Add(dataVo);
            }
        }

        // y - x sorts descending, e.g. favor 300 before 120; List.Sort is not stable, so equal
        // favors may swap. Locked entries follow in template order, and every entry carries the
        // same interactTime.
        unlockList.Sort(sortByFavor);
        result.AddRange(unlockList);
        result.AddRange(lockList);
        grid.SetInfoList(result, itemPerfab);
    }

    private int sortByFavor(SingleHaremData x, SingleHaremData y)
    {
        return y.fitNum - x.fitNum;
    }

    /// <summary>
    /// Returns the first owned record whose haremId equals the template's heroID and whose status
    /// is unlocked; null makes the entry show as locked.
    /// </summary>
    private Harem GetOneActiveHarem(int heroId, List<Harem> ownList)
    {
        foreach (Harem hm in ownList)
        {
            if (hm.haremId == heroId && hm.haremStatu == unlockstatus)
            {
                return hm;
            }
        }
        return null;
    }

    protected override void _OnClose()
    {
        base._OnClose();

        // Removes the three callbacks registered in _OnOpen, so a closed panel no longer reacts to
        // replies.
        DynamicDataCenter.RemoveCallBack(EmDataType.Show_Harem_Info, Show_Harem_Info);
        DynamicDataCenter.RemoveCallBack(EmDataType.Harem_Award, RefreshdatafromServer);
        DynamicDataCenter.RemoveCallBack(EmDataType.Harem_Interact, RefreshdatafromServer);
    }

    public class SingleHaremData
    {
        public bool isUnlock = false;
        public long unlockTime = 0;
        public int fitNum = 0;
        public int interactTime = 0;
        public HaremTemplateVO haremdata;
    }
}
