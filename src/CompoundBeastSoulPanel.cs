/*
 * Runs the soul compound screen. SetData lists every soul below level 10, sorts the list and
 * selects one row, which ShowCompoundInfo turns into the material slots, the next-level preview
 * and either the compound or the buy button. Compound and buy send a request, set isCompound and
 * work out which soul to select after the refresh. The soul-data callback then plays the animation
 * and rebuilds the list, and the end of the animation opens the new soul's detail panel.
 * selectedSoulId carries the selection across rebuilds, and the static instance is set only while
 * the panel is open.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// "神兽-》灵狱”面板，合成灵狱面板
/// </summary>
public class CompoundBeastSoulPanel : UIPanelCtrlBase 
{
    public UISuperGrid listGrid; 
    public GameObject listItemPrefab;

    /// <summary>
    /// 顶层合成动画
    /// </summary>
    public CompoundBeastStuffCtrl[] compondStuffArray;

    /// <summary>
    /// 下一级灵狱图标
    /// </summary>
    public UIIconCtrl nextLvSoulIcon;

    /// <summary>
    /// 图片特效
    /// </summary>
    public UIParticleEffect nextLvSoulEffect;

    /// <summary>
    /// 文字：一键合成时的提示
    /// </summary>
    public UILabel compoundAllActiveTip;

    /// <summary>
    /// 合成按钮GameObject
    /// </summary>
    public GameObject compoundBtn;

    /// <summary>
    /// 购买按钮
    /// </summary>
    public GameObject buyBtn;

    /// <summary>
    /// 文字：点击合成提示（几个灵狱，多少钻石）
    /// </summary>
    public UILabel buyTip1;

    /// <summary>
    /// 文字：合成过程中缺什么等级的灵狱
    /// </summary>
    public UILabel buyTip2;

    /// <summary>
    /// Set at the end of _OnOpen and cleared in _OnClose.
    /// </summary>
    public static CompoundBeastSoulPanel instance;

    /// <summary>
    /// 在动画播放过程中禁止点击
    /// </summary>
    public GameObject rejectInputMask;

    private CompoundBeastSoulItemCtrl selecedItemCtrl = null; //当前被选中项

    /// <summary>
    /// 打开面板时被选中的灵魂自动设置这个值
    /// 在服务器通知协议刷新面板后会加载这个值对应的物品作为默认选中项
    /// 如果是普通合成，值为被合成的物品id
    /// 如果是一键合成，值为0
    /// </summary>
    private int selectedSoulId = 0; 

    /// <summary>
    /// Data index of the row to select on the next rebuild; it stays 0 unless a previous selection
    /// is found.
    /// </summary>
    private int selectedItemIndex = 0;

    /// <summary>
    /// 是否正在合成全部
    /// </summary>
    [HideInInspector]
    public bool isCompoundAll = false;

    /// <summary>
    /// 是否正在合成
    /// </summary>
    private bool isCompound = false;

    /// <summary>
    /// 是否正在打开面板中
    /// </summary>
    private bool isInOnOpen = false;

    private bool isInSetData = false; //是否正在刷新面板中，安插保护

    /// <summary>
    /// Set in CalculateSelectItem and cleared once the end of the animation has opened its detail
    /// panel.
    /// </summary>
    private int compoundedSoulID = 0; //是否正在合成时保存将要获取到的新灵魂ID

    /// <summary>
    /// -1 means no price applies. ShowCompoundInfo sets a price only for a buy below level 10.
    /// </summary>
    private int buyPrice = -1; //钻石购买价格

	protected override void _OnOpen(params object[] obj)
	{
        // isInOnOpen makes the data callbacks ignore anything that arrives while this first
        // SetData runs.
        isInOnOpen = true;
        isCompound = false;
        isCompoundAll = false;
        // Passing true rebuilds with the first row selected rather than restoring an earlier
        // choice.
        SetData(true);
        isInOnOpen = false;
        instance = this;
		
		// 请求灵兽数据
		DynamicDataCenter.RequestData(EmDataType.BeastData, OnBeatDataReceived);

		// 请求灵兽灵魂数据
		DynamicDataCenter.RequestData(EmDataType.BeasSoulData, OnBeatSoulDataReceived);
	}
	
	protected override void _OnClose()
	{
		// 删除灵兽数据回调
		DynamicDataCenter.RemoveCallBack(EmDataType.BeastData, OnBeatDataReceived);
		
		// 删除灵兽灵魂数据回调
		DynamicDataCenter.RemoveCallBack(EmDataType.BeasSoulData, OnBeatSoulDataReceived);

        instance = null;
	}

	protected override void _OnPause()
	{
		base._OnPause();
	}
	
	protected override void _OnResume()
	{
		// 刷新数据
		base._OnResume();
        // Rebuilds on return from another panel and restores the previous selection.
        SetData(false);
	}

    public void SetData(bool repositionList)
    {
        // Suppresses the max-level popup while the rebuild selects a row.
        isInSetData = true;
        selecedItemCtrl = null;
        List<BeastSoulData> list = new List<BeastSoulData>(GodBeastDataCenter.beastSoulDict.Values.Count);
        //未满级且有碎片的放到列表
        foreach(BeastSoulData soul in GodBeastDataCenter.beastSoulDict.Values)
        {
            // Only souls below level 10 are listed. The same level limit is also checked in
            // ShowCompoundInfo and OnCompoundBtnClicked.
            if (soul.tmpl.flagLv < 10)
            {
                list.Add(soul);
            }
        }
        list.Sort(CompareFunc);

        listGrid.SetInfoList<BeastSoulData>(list, listItemPrefab, false, true);
        listGrid.SetCallBackFunction(gameObject, "OnListItemClicked");

        selecedItemCtrl = null;
        selectedItemIndex = 0;

        //刷新面板时选中的物品恢复之前的选中项（除了合成成功后列表重排的情况）
        if (!repositionList && selectedSoulId > 0)
        {
            // Looks for the remembered soul. If it is no longer listed, the first row is selected.
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].tmpl.ID == selectedSoulId)
                {
                    selectedItemIndex = i;
                }
            }
        }

        if (list.Count > 0)
        {
            // Selects on the grid only when there is a row. The lookup below then either re-runs
            // the click handler or clears the right side.
            listGrid.SelectItem(selectedItemIndex);
        }
        

        // Calls the click handler directly so the right side and selectedSoulId match the row just
        // selected.
        GameObject obj = listGrid.GetItemObjectByDataIndex(selectedItemIndex);
        if (obj != null)
        {
            CompoundBeastSoulItemCtrl ctrl = obj.GetComponent<CompoundBeastSoulItemCtrl>();
            OnListItemClicked(ctrl);
        }
        else
        {
            // With no row, the right side is cleared and both buttons are hidden.
            ShowCompoundInfo(null);
        }
        isInSetData = false;
    }

    /// <summary>
    /// 显示右侧合成信息
    /// </summary>
    public void ShowCompoundInfo(BeastSoulData soul)
    {
        if(soul == null)
        {
            // No soul: every material slot is blanked and the preview icon loses its ID, so clicks
            // on them are ignored.
            for (int i = 0; i < compondStuffArray.Length; ++i)
            {
                compondStuffArray[i].SetData(null, true);
            }

            nextLvSoulIcon.SetNone();
            nextLvSoulIcon.userDataArray = null;
        }
        else
        {
            for (int i = 0; i < compondStuffArray.Length; ++i)
            {
                // Slot i is gray when the count does not reach it. With a count of 2, slots 0 and
                // 1 show the soul and slot 2 is gray.
                compondStuffArray[i].SetData(soul.tmpl, soul.svrData.count <= i);
            }

            FlagTemplateVO soulNextTmpl = null;
            if (soul.tmpl.flagLv < 10)
            {
                // The next level is the template ID plus one. At level 10 the soul itself is
                // previewed.
                soulNextTmpl = FlagTemplateVODataCenter.GetTemplateVO(soul.tmpl.ID + 1);
            }
            else
            {
                soulNextTmpl = soul.tmpl;
                if (!isInSetData)
                {
                    // The popup appears only when the user selects a max-level soul, not during a
                    // rebuild.
                    UIPopTipsManager.PopText(StormLocalization.Get("GodBeast_MaxSoulLv"), true);
                }
            }

            string name = string.Format("{0}：{1:0.#}%",
                GodBeastDataCenter.GetAttributeName(soulNextTmpl.flagMold),
                soulNextTmpl.effectValue / 100f);
            nextLvSoulIcon.SetInfo(name, soulNextTmpl.flagLv, soulNextTmpl.picture, soulNextTmpl.grade, 0, null, false, false, -1);
            // The preview carries its template ID for OnRightSoulItemClicked.
            nextLvSoulIcon.userDataArray = new object[] { soulNextTmpl.ID };
        }

        buyPrice = -1;
        if (soul == null)
        {
            compoundBtn.SetActive(false);
            buyBtn.SetActive(false);
        }
        else if (soul.svrData.count >= compondStuffArray.Length)
        {
            // Enough copies to fill every slot, so the soul can be compounded directly.
            compoundBtn.SetActive(true);
            buyBtn.SetActive(false);
        }
        else
        {
            compoundBtn.SetActive(false);
            buyBtn.SetActive(true);
            if (soul.tmpl.flagLv < 10)
            {
                // Price per missing copy times the missing count. With three slots, one copy held
                // and a price of 50, the buy costs 100.
                buyPrice = soul.tmpl.buyItemCount * (compondStuffArray.Length - soul.svrData.count);
                buyTip1.gameObject.SetActive(true);
                buyTip1.text = string.Format(StormLocalization.Get("GodBeast_BuyCompoundTip"), buyPrice);
                buyTip2.text = string.Format(StormLocalization.Get("GodBeast_BuyCompoundTip2"),
                    compondStuffArray.Length - soul.svrData.count, 
                    soul.tmpl.flagLv);
            }
            else
            {
                // At level 10 the buy tip is hidden, leaving only the buy button.
                buyTip1.gameObject.SetActive(false);
            }
        }

        VipPrivilegeTemplateVO privilegeTmpl = RoleDataCenter.GetVipPrivilegeTemplateVo();
        // The tip is empty when the player's VIP template allows compound-all. Otherwise it names
        // the lowest VIP level that does.
        if (privilegeTmpl.synthesisAllOpen == 1)
        {
            compoundAllActiveTip.text = string.Empty;
        }
        else
        {
            compoundAllActiveTip.text = string.Format(StormLocalization.Get("GodBeast_CompoundAllActiveTip"), GetCompoundAllActiveVip());
        }
    }

    /// <summary>
    /// Sort order: equipped souls first, then souls with at least three copies, then lower
    /// priority, then more copies, then lower level. Returning 0 leaves the order to the sort.
    /// </summary>
    private int CompareFunc(BeastSoulData d1, BeastSoulData d2)
    {
        // 已装备
        bool soul1Equiped = GodBeastDataCenter.IsBeastSoulEquiped(d1.tmpl.ID);
        bool soul2Equiped = GodBeastDataCenter.IsBeastSoulEquiped(d2.tmpl.ID);
        if (soul1Equiped && !soul2Equiped)
        { return -1; }
        if (!soul1Equiped && soul2Equiped)
        { return 1; }

        // 已足够合成
        if (d1.svrData.count >= 3 && d2.svrData.count < 3)
        { return -1; }
        if (d1.svrData.count < 3 && d2.svrData.count >= 3)
        { return 1; }

        // 合成等值
        if (d1.tmpl.priority != d2.tmpl.priority)
        { return d1.tmpl.priority.CompareTo(d2.tmpl.priority); }

        // 灵狱数量
        if (d1.svrData.count != d2.svrData.count)
        { return d2.svrData.count.CompareTo(d1.svrData.count); }

        // 灵狱等级
        if (d1.tmpl.flagLv != d2.tmpl.flagLv)
        { return d1.tmpl.flagLv.CompareTo(d2.tmpl.flagLv); }

        return 0;
    }

    /// <summary>
    /// 获取一键合成所需的最低VIP
    /// </summary>
    /// <returns>大于0值则被激活，小于0则未激活该功能</returns>
    private int GetCompoundAllActiveVip()
    {
        // Scans the VIP table in its stored order and returns the first level that unlocks
        // compound-all, or -1 if none does.
        foreach( VipPrivilegeTemplateVO temp in VipPrivilegeTemplateVODataCenter.instance.array )
        {
            if (temp.synthesisAllOpen == 1)
            { return temp.vipLv; }
        }
        return -1;
    }

    #region 回调函数
	
	/// <summary>
	/// 灵兽数据回调
	/// </summary>
	public void OnBeatDataReceived(params object[] args)
	{
        // Ignored while _OnOpen is rebuilding; otherwise refreshes while keeping the selection.
        if (isInOnOpen) { return; }
        SetData(false);
	}
	
	/// <summary>
	/// 灵兽灵魂数据回调
	/// </summary>
	public void OnBeatSoulDataReceived(params object[] args)
	{
        if (isInOnOpen) { return; }
        // The animation starts before the rebuild, while the material slots still show the
        // consumed soul's sprites for PlayAnimation to copy.
        if (isCompound)
        {
            PlayCompoundAnimation();
            isCompound = false;
        }
        SetData(false);
	}

    public void OnCompoundAllFinished(GC_Get_FlagList_Msg msg)
    {
        // Clears the flag so another compound-all can be confirmed.
        isCompoundAll = false;
        CommonRewardPanel.Clear();
        for (int i = 0; i < msg.flagList.Count; ++i)
        {
            Flag flag = msg.flagList[i];
            BeastSoulData d = GodBeastDataCenter.GetBeasSoulDataById(flag.id);
            // The reward per flag is the amount above the local count, or the whole count for a
            // flag not yet held. Holding 2 with 5 in the message shows 3, and flags whose count
            // did not rise are left out.
            if (d == null || (d != null && d.svrData.count < flag.count))
            {
                if (d == null) { CommonRewardPanel.NewItem((int)EItemType.flag, flag.id, flag.count); }
                else { CommonRewardPanel.NewItem((int)EItemType.flag, flag.id, flag.count - d.svrData.count); }
            }
        }
        CommonRewardPanel.ShowList();
    }

    #endregion

    #region 按钮事件

    public void OnListItemClicked(CompoundBeastSoulItemCtrl ctrl)
    {
        // Only one row stays selected, so the previous one is unmarked first.
        if (selecedItemCtrl != null)
        {
            selecedItemCtrl.SetSelectedState(false);
        }

        selecedItemCtrl = ctrl;

        // Remembers both the index and the ID so the next rebuild can restore this row.
        selectedItemIndex = ctrl.nDataIndex;

        selectedSoulId = ctrl.soulData.tmpl.ID;

        selecedItemCtrl.SetSelectedState(true);
        ShowCompoundInfo(ctrl.soulData);
    }

    /// <summary>
    /// 合成按钮点击
    /// </summary>
    public void OnCompoundBtnClicked()
    {
        // With no selection, or a compound still awaiting its reply, the click is ignored.
        if (selecedItemCtrl == null) { return; }
        if (isCompound) { return; } //上一次合成消息还未回来

        BeastSoulData soul = selecedItemCtrl.soulData;

        if (soul.tmpl.flagLv >= 10)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("GodBeast_MaxSoulLv"), true);
            return; //最高级提示
        }

        // Compounding needs three copies; the button is shown only when every slot is filled.
        if (soul.svrData.count < 3)
        {
            Debug.LogError("soul count is not engough: " + soul.svrData.count);
            return;
        }

        FlagCGMessage.CG_Compose_Flag(soul.svrData.id);
        // Set after sending so that OnBeatSoulDataReceived plays the animation for this reply.
        isCompound = true;
        CalculateSelectItem(false);
    }

    /// <summary>
    /// 一键合成 按钮点击
    /// </summary>
    public void OnCompoundAllBtnClicked()
    {
        // Checks locally for anything compoundable before asking for confirmation.
        if (!GodBeastDataCenter.ThereIsBeastSoulToCompound())
        {
            UIPopTipsManager.PopText(StormLocalization.Get("GodBeast_NoSoulToCompound"), true);
            return ;
        }

        string strTip = string.Empty;
        VipPrivilegeTemplateVO privilegeTmpl = RoleDataCenter.GetVipPrivilegeTemplateVo();
        // The same dialog either confirms the action or, without the VIP right, names the level
        // needed. Its OK handler repeats the check.
        if (privilegeTmpl.synthesisAllOpen == 1)
        {
            strTip = StormLocalization.Get("GodBeast_CompoundAllTip");
        }
        else
        {
            strTip = string.Format(StormLocalization.Get("GodBeast_CompoundAllActiveTip2"),
                    GetCompoundAllActiveVip());
        }
        MUtils.ShowNotice(strTip, OnCompoundAllConfirmDlgOkClicked);
    }

    /// <summary>
    /// 一键合成按钮，提示对话框OK按钮点击回调函数
    /// </summary>
    public void OnCompoundAllConfirmDlgOkClicked()
    {
        if (isCompoundAll){ return; }
        VipPrivilegeTemplateVO privilegeTmpl = RoleDataCenter.GetVipPrivilegeTemplateVo();
        if (privilegeTmpl.synthesisAllOpen == 1)
        {
            //激活
            FlagCGMessage.CG_Compose_All_Flag();
            isCompoundAll = true;
            // Setting 0 makes the next rebuild start from the first row.
            selectedSoulId = 0;
        }
        else
        {
            // Without the VIP right, OK opens the recharge panel.
            UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
        }
    }

    public void OnBuyBtnClicked()
    {
        if (selecedItemCtrl == null) { return; }
        if (isCompound) { return; } //上一次合成消息还未回来

        // With enough diamonds the same compose request is sent; otherwise the material source
        // panel opens for diamonds.
        if (RoleDataCenter.roleInfoData.roleResBean.diamond >= buyPrice)
        {
            isCompound = true;
            FlagCGMessage.CG_Compose_Flag(selecedItemCtrl.soulData.svrData.id);
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
        }
        // The selection to restore is worked out on both paths.
        CalculateSelectItem(true);
    }

    public void OnRightSoulItemClicked(UIIconCtrl ctrl)
    {
        // Slots and a preview without data are ignored.
        if (ctrl.userDataArray == null)
        { return; }

        CompoundBeastStuffCtrl stuffCtrl = ctrl.GetComponent<CompoundBeastStuffCtrl>();
        // An empty material slot opens the material source panel for that soul's ID. A filled slot
        // or the preview opens the detail panel with the stored ID.
        if (stuffCtrl != null && stuffCtrl.isEmpty)
        { 
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", ctrl.userDataArray[0], EItemType.flag);
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/BeastSoulDetailPanel", ctrl.userDataArray);
        }
    }
    
    #endregion

    /// <summary>
    /// 确定打开面板时应当选择的默认灵魂究竟是合成当前选择的灵魂，还是合成获取会得到的灵魂
    /// </summary>
    private void CalculateSelectItem(bool isBuy)
    {
        BeastSoulData selectedSoul = selecedItemCtrl.soulData;
        // A count that is a multiple of three, or a buy, moves the next selection to the next
        // level. With 3 or 6 copies, ID+1 is selected; with 4 copies, the current ID is kept.
        if (selectedSoul.svrData.count % 3 == 0 || isBuy)
        {
            selectedSoulId = selectedSoul.tmpl.ID + 1;
        }
        else
        {
            selectedSoulId = selectedSoul.tmpl.ID;
        }

        // The detail panel opened after the animation always shows the next level.
        compoundedSoulID = selectedSoul.tmpl.ID + 1;
    }

    private void PlayCompoundAnimation()
    {
        for (int i = 0; i < compondStuffArray.Length; ++i)
        {
            compondStuffArray[i].PlayAnimation();
        }
        // The effect calls OnCompoundAnimationFinished when done; until then the mask blocks
        // input.
        nextLvSoulEffect.Play(0.5f, OnCompoundAnimationFinished);
        rejectInputMask.SetActive(true);
    }

    public void OnCompoundAnimationFinished()
    {
        rejectInputMask.SetActive(false);
        // Opens the detail panel once and clears the ID, so a later animation without a new ID
        // does not reopen it.
        if (compoundedSoulID > 0)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/BeastSoulDetailPanel", compoundedSoulID);
            compoundedSoulID = 0;
        }
    }
}
