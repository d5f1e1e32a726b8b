/*
 * Lists the ornaments whose chips can be taken and shows the chips of the selected ornament. It
 * composes the ornament when every chip is held, or takes missing chips from other roles, either
 * one at a time or automatically. The grid is built only after both the slot and chip data
 * callbacks have fired. Automatic taking is a static state machine held in autoStep. At
 * STEP_START, Update calls StartAutoQiangDuo, which requests a role list and sets
 * STEP_REQUEST_PLAYER. SetAutoGrabRoleInfoList grabs from an AI role and sets STEP_FIVE_TIMES.
 * SetAutoGrabResult tallies the rewards and sets STEP_START again, and the cycle repeats until
 * nothing is missing, energy runs out or STEP_CANCEL is seen.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;

public class UIOrnamentPickSuiPianPanel : MonoBehaviour
{
    /// <summary>
    /// Values for the static autoStep. STEP_STOP is the idle state that StopAutoQiangDuo returns
    /// to.
    /// </summary>
    public const int STEP_STOP = 0; 
	public const int STEP_START = 1;
	public const int STEP_REQUEST_PLAYER = 2;
	public const int STEP_FIVE_TIMES = 3;
	public const int STEP_COMPOSE = 4;
	public const int STEP_CANCEL = 5; 
	/// <summary>
	/// Delays in seconds used by the compose button. The effect plays at 0.5 s and the message is
	/// sent at 1.2 s, both through Invoke, so CancelInvoke in OnClose drops any that are still
	/// pending.
	/// </summary>
	public const float DelaySendMsgToServerTime = 1.2f;
	public const float DelayAniPlayTime = 0.5f;
	
    public UISuperGrid grid;
    public GameObject prefabOrnamentListItem;
	public GameObject suiPianObj;
    public UIOrnamentSuiPianCollection suipianItems;
    public UILabel lblMianZhanCD;
    public UIButton3 btnHeCheng;
    public UILabel labelHeCheng;
	public UIButton3 btnOneKeyPick;
    public UIIconCtrl iconTargetOrnament;
    public UIOrnamentMianZhanPanel mianzhanPanel;
	public UIParticleEffect composeEffect;
    public UILabel lblOneKeyPickOrnamentNotice;
    public UIToggle toggleConsumeJingLi;
	public UILabel lblOneKeyOpenNotice;
    public GameObject objOneKeyPickConfirmPanel;
    public Transform oneKeyPickAnimTrans;
	
	[HideInInspector]
	public long mianZhanCDTime = -1;
	
    private OrnamentDataInfo ornamentDataInfo;
	private List<OrnamentDataInfo> dataList = new List<OrnamentDataInfo>();
	private int composeResultTempID;
	/// <summary>
	/// Each flag is set by its own data callback, and the grid is built only once both are true.
	/// OnClose resets them, so a reopen waits for both callbacks again.
	/// </summary>
	private bool receiveInSlot = false, receiveChips = false;

    //自动操作相关变量
    public static int autoStep;
    public static bool canCompose;
    /// <summary>
    /// Energy at the start of an automatic run; StopAutoQiangDuo turns it into the energy spent.
    /// </summary>
    public static int startEnergy;
    /// <summary>
    /// Count of grab results that contained a chip, shown in the final prompt.
    /// </summary>
    public static int qiangDuoNumber;

    private static UILogPanel.handlefunc ho;
	
	/// <summary>
	/// VIP level of the first privilege row with automaticSnatch == 1. It stays 0 if no row has
	/// that flag, and then every level passes the checks.
	/// </summary>
	private int OnekeyPickOpenVipLev;
	
    void Update()
    {
        if (mianZhanCDTime > 0)
        {
            float delta = Time.realtimeSinceStartup - RoleDataCenter.lastUpdateNoWarTime;
            // Elapsed seconds are cast to long before the multiply, so the countdown moves in
            // whole-second steps: 2.7 s elapsed subtracts 2000 ms.
            mianZhanCDTime = RoleDataCenter.roleInfoData.roleInfoBean.nowarTime - (long)delta * 1000;
            lblMianZhanCD.text = MUtils.GetTimeString(mianZhanCDTime / 1000);
            if (mianZhanCDTime <= 0)
            {
                lblMianZhanCD.text = StormLocalization.Get("avoidBattleDes");
                // When time runs out, the stored protection time is refreshed and -1 stops the
                // countdown.
                RoleDataCenter.UpdateNoWarTime();
                mianZhanCDTime = -1;
            }
        }
        //自动操作
        if (autoStep == UIOrnamentPickSuiPianPanel.STEP_START)
        {
            // Polled every frame while autoStep is STEP_START. SetAutoGrabResult sets that state
            // after each grab, so the next missing chip is handled on the following frame.
            StartAutoQiangDuo();
        }
    }

    public void OnOpen(OrnamentDataInfo info)
    {
        if (info != null)
        {
            ornamentDataInfo = info;
        }
		
		SetOneKeyPickFuncOpenVipLev();
        CloseoneKeyPickAnimTrans();
        // The panel stays hidden until UpdateGridUI runs after both data callbacks, which shows it
        // again.
        gameObject.SetActive(false);
		mianzhanPanel.CloseObj();
        // Registers four callbacks, two of them on PLAYERINFO, which OnClose removes through the
        // same method.
        RequestDataFromDataCenter(true);
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
        RequestDataFromDataCenter(false);
        RoleDataCenter.UpdateNoWarTime();
        receiveInSlot = false;
        receiveChips = false;
        // Cancels the Invoke calls pending from OnBtnHeChengClicked, so no compose message or
        // effect fires after closing.
        CancelInvoke();
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetMianZhanCD, true);
            DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, ReceiveInSlot, true);
            DynamicDataCenter.RequestData(EmDataType.ORNAMENTCHIPS_INFO, ReceiveChips, true);
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetOneKeyPickInfo, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetMianZhanCD);
            DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, ReceiveInSlot);
            DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENTCHIPS_INFO, ReceiveChips);
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetOneKeyPickInfo);
        }
    }
	
	private void ReceiveInSlot(params object[] objs)
	{
		receiveInSlot = true;
		if(receiveInSlot && receiveChips)
		{
			UpdateGridUI();
		}
	}
	
	private void ReceiveChips(params object[] objs)
	{
		receiveChips = true;
		if(receiveInSlot && receiveChips)
		{
			UpdateGridUI();
		}
	}

    private void SetMianZhanCD(params object[] objs)
    {
        RoleDataCenter.UpdateNoWarTime();
        mianZhanCDTime = RoleDataCenter.roleInfoData.roleInfoBean.nowarTime;
        if(mianZhanCDTime <= 0)
        {
            lblMianZhanCD.text = StormLocalization.Get("avoidBattleDes");
        }
    }

    private void UpdateGridUI()
    {
		dataList.Clear();
        // When the data center returns null, the chip area is hidden and the grid is bound to an
        // empty list.
        List<OrnamentsTemplateVO> datas = OrnamentDataCenter.GetShiPingPickItems();
        if (datas != null)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                OrnamentDataInfo info = new OrnamentDataInfo();
                info.ornamentsTempVO = datas[i];
                dataList.Add(info);
            }
			suiPianObj.SetActive(true);
        }
		else
		{
			suiPianObj.SetActive(false);
		}
		
        dataList.Sort(OrnamentDataInfo.PickShowSortFunc);
        grid.SetInfoList<OrnamentDataInfo>(dataList, prefabOrnamentListItem, false, false);
        grid.SetCallBackFunction(this.gameObject, "SelectDataItem");

        if (dataList.Count != 0)
        {
            // Reselects the ornament kept from earlier, or the first row when none was kept; this
            // is skipped for an empty list because the selection code indexes row 0.
            SelectEquipmentDataItem(ornamentDataInfo);
        }
        gameObject.SetActive(true);
    }

    private void SelectEquipmentDataItem( OrnamentDataInfo data)
    {
		// With no earlier choice, the first row is used; callers reach this only when the list is
		// not empty.
		if(data == null)
		{
			SelectDataItemInfo(0, grid.itemInfoList[0].mDataBase as OrnamentDataInfo);
			return;
		}
		
		int questIndex = 0;
        // questIndex stops at the row with a matching ornament ID, or reaches itemInfoCount when
        // none matches. In the second case the first row is selected instead, for example when the
        // earlier ornament is no longer listed.
        for (int i = 0; i < grid.itemInfoCount; i++)
        {
            UISuperGridItemInfo info = grid.itemInfoList[i];
            OrnamentDataInfo equip = (OrnamentDataInfo)info.mDataBase;
            if (equip.ornamentsTempVO.ornamentsID == data.ornamentsTempVO.ornamentsID)
            {
                break;
            }
            questIndex++;
        }

        if (questIndex < grid.itemInfoCount)
        {
            for (int i = 0; i < grid.itemInfoCount; ++i)
			{
				OrnamentDataInfo info2 = grid.itemInfoList[i].mDataBase as OrnamentDataInfo;
				if (info2.ornamentsTempVO.ornamentsID == data.ornamentsTempVO.ornamentsID)
				{
					SelectDataItemInfo(i, info2);
					return;
				}
			}
        }
       
		if (questIndex >= grid.itemInfoCount)
            questIndex = 0;
        SelectDataItemInfo(questIndex, grid.itemInfoList[questIndex].mDataBase as OrnamentDataInfo);
    }

    private void SelectDataItemInfo(int index, OrnamentDataInfo info)
    {
        // Also stored in OrnamentDataCenter, so the parent panel can reopen on this ornament and
        // automatic taking knows its target.
        OrnamentDataCenter.curQiangDuoOrnamentInfo = ornamentDataInfo = info;

        grid.SelectItem(index);
        SetSuiPianDetailData(info);
    }

    private void SelectDataItem(OrnamentPackItemCtrl ctrl)
    {
        SelectDataItemInfo(ctrl.nDataIndex, ctrl.ornamentData);
    }

    public void SetSuiPianDetailData(OrnamentDataInfo data)
    {
		// Reads the field rather than the argument; when called from SelectDataItemInfo both refer
		// to the same object.
		iconTargetOrnament.SetInfoWithJudge(string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(ornamentDataInfo.ornamentsTempVO.grade), StormLocalization.Get(ornamentDataInfo.ornamentsTempVO.nameID)), 0L, ornamentDataInfo.ornamentsTempVO.piture,
                ornamentDataInfo.ornamentsTempVO.grade, 0, null, ornamentDataInfo.ornamentsTempVO.isGold == 1, false, -1);          //-1表示不显示文字
        suipianItems.SetData(ornamentDataInfo);
        btnHeCheng.gameObject.SetActive(true);
        btnOneKeyPick.gameObject.SetActive(false);
        // canCompose is static and also decides which branch OnBtnHeChengClicked and
        // OnBtnAutoClicked take.
        canCompose = OrnamentDataCenter.IsOrnmentChipsEnough(ornamentDataInfo.ornamentsTempVO);
        // When Main.myIcon is 1, one button both composes and takes, and its label follows
        // canCompose. Otherwise, a missing chip hides the compose button and shows the one-key
        // button instead.
        if (Main.myIcon == 1)
        {
            if (canCompose)
            {
                labelHeCheng.text = "合成";
            }
            else
            {
                labelHeCheng.text = "抢夺";
            }
        }
        else if (canCompose)
        {
            labelHeCheng.text = StormLocalization.Get("Bag_button_Synthesis");
        }
        else
        {
            btnHeCheng.gameObject.SetActive(false);
            btnOneKeyPick.gameObject.SetActive(true);
        }
    }
	
	public void OnBtnMianZhanClicked()
	{
		mianzhanPanel.OpenAndSetData();
	}
	
    public void OnBtnHeChengClicked()
    {
        if (ornamentDataInfo != null && ornamentDataInfo.ornamentsTempVO != null)
        {
            //合成判断
            if (Main.myIcon == 1)
            {
                //直接跳过
                OnBtnAutoClicked();
                return;
            }
			if (canCompose)
			{
                // Shown before the delayed effect and message run; the effect then plays at 0.5 s
                // and the compose message is sent at 1.2 s.
                ForceInputCtrl.ShowForceInputPanel(true);

                suipianItems.PlayEffect();
				
				composeResultTempID = ornamentDataInfo.ornamentsTempVO.ornamentsID;
				Invoke("SendComposeMsgToServer", DelaySendMsgToServerTime);
                Invoke("PlayItemComposeEffect", DelayAniPlayTime);
			}
        }
    }
	
    #region one_key_pick
    public void SetOneKeyPickInfo(params object[] objs)
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < OnekeyPickOpenVipLev)
        {
			// Shows the VIP level needed for one-key taking only while the player is below it.
			lblOneKeyOpenNotice.text = string.Format(StormLocalization.Get("OrnamentPick_OneKeyPick_openVip"), OnekeyPickOpenVipLev);
        }
        else
        {
            lblOneKeyOpenNotice.text = string.Empty;
        }
    }
	
	public void SetOneKeyPickFuncOpenVipLev()
	{
		// Takes the first matching row in array order; it does not search for the lowest level.
		foreach (VipPrivilegeTemplateVO one in VipPrivilegeTemplateVODataCenter.instance.array)
		{
			if (one.automaticSnatch == 1)
			{
				OnekeyPickOpenVipLev = one.vipLv;
				return;
			}
		}
	}

    public void OnBtnOneKeyPickClicked()
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < OnekeyPickOpenVipLev)
        {
            MUtils.ShowNotice(string.Format(StormLocalization.Get("OrnmentPick_OneKeyPick_VipLev"), OnekeyPickOpenVipLev), () => { UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel"); }, null);
            return;
        }
        else if (RoleDataCenter.strengthEnergyInfo.energy < StaticDataCenter.GetConstVO().energyConsumption) //体力不足
        {
            // When energy is short, the purchase panel opens only if the bag has no energy item.
            // With at least one such item, the confirm panel still opens.
            if (BagDataCenter.GetItemNumByID(StaticDataCenter.GetConstVO().energyCode) < 1)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", eSource.sourceFromOrnamentPanel);
                return;
            }
        }

        lblOneKeyPickOrnamentNotice.text = string.Format(StormLocalization.Get("OrnmentPick_OneKeyPick_ConfirmNotice"), string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(ornamentDataInfo.ornamentsTempVO.grade), StormLocalization.Get(ornamentDataInfo.ornamentsTempVO.nameID)));
        objOneKeyPickConfirmPanel.gameObject.SetActive(true);
    }

    public void OnBtnComfirmOneKeyPickClicked()
    {
        CloseoneKeyPickAnimTrans();
        // With the toggle on, an energy shortfall does not block. The toggle is sent as 1 or 0 in
        // the first argument, together with the ornament ID and mode 3.
        if (!toggleConsumeJingLi.value && RoleDataCenter.strengthEnergyInfo.energy < StaticDataCenter.GetConstVO().energyConsumption)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", eSource.sourceFromOrnamentPanel);
            return;
        }

        OrnamentCGMessage.CG_Grab_OrnamentsChip(toggleConsumeJingLi.value ? 1L : 0L, ornamentDataInfo.ornamentsTempVO.ornamentsID, 3);
    }

    public void OnBtnCloseOneKeyPickPanel()
    {
        // Shrinks the confirm panel from scale 1 to 0 over 0.2 s. The callback then hides it and
        // restores scale 1, so it reopens at full size.
        UIAnimCenter.StartAnim(this.GetInstanceID(), oneKeyPickAnimTrans, Vector3.one, Vector3.zero, CurveMethod.Scale_Linear, 0.2f, CloseoneKeyPickAnimTrans);
    }

    public void CloseoneKeyPickAnimTrans()
    {
        objOneKeyPickConfirmPanel.gameObject.SetActive(false);
        oneKeyPickAnimTrans.localScale = Vector3.one;
    }
    #endregion

    public void OnBtnAutoClicked()
    {
        //select one ornament
        //auto step
        if (canCompose)
        {
            StartAutoCompose();
        }
        else
        {
            // Records the starting energy and clears the collected rewards, so StopAutoQiangDuo
            // reports only this run.
            startEnergy = RoleDataCenter.strengthEnergyInfo.energy;
            qiangDuoNumber = 0;
            CommonRewardPanel.Clear();
            StartAutoQiangDuo();
        }
    }
    public void StartAutoCompose()
    {
        if (ornamentDataInfo == null || ornamentDataInfo.ornamentsTempVO == null)
        {
            return;
        }
        // Number of complete sets held: the minimum count over chip IDs ornamentsID*100+1 through
        // ornamentsID*100+stack, or 0 if any chip is missing. For example, ornament 37 with stack
        // 3 and counts 4, 2 and 5 gives 2.
        int chipsNum = int.MaxValue;
        OrnamentsTemplateVO ornamentChipsTemVO = ornamentDataInfo.ornamentsTempVO;
        OrnamentChipsDataInfo ornamentChipsDataInfo = null;
        for (int m = 0; m < ornamentChipsTemVO.stack; m++)
        {
            ornamentChipsDataInfo = OrnamentDataCenter.GetOrnamentChipsInBag(ornamentChipsTemVO.ornamentsID * 100 + m + 1);
            if (ornamentChipsDataInfo == null)
            {
                chipsNum = 0;
            }
            else
            {
                if (chipsNum > ornamentChipsDataInfo.OrnamentChipsInfo.count)
                {
                    chipsNum = ornamentChipsDataInfo.OrnamentChipsInfo.count;
                }
            }
        }
        suipianItems.PlayEffect();
        composeResultTempID = ornamentDataInfo.ornamentsTempVO.ornamentsID;

        PlayItemComposeEffect();
        // Sends one compose message per complete set, all at once, without the delays the button
        // uses.
        for (int i = 0; i < chipsNum; i++)
        {
            SendComposeMsgToServer();
        }
    }
    public static void StopAutoQiangDuo()
    {
        // After this line startEnergy holds the energy spent, and half of it is shown as the
        // number of attempts: 20 at the start with 8 left gives 12 spent and 6 attempts.
        startEnergy -= RoleDataCenter.strengthEnergyInfo.energy;
        // The summary prompt appears only when at least one reward was collected; the state
        // returns to STEP_STOP either way.
        if (CommonRewardPanel.rewardList.Count > 0)
        {
            //物品 抢到几个 消耗多少个
            string _prompt = string.Format("自动抢夺{0}共{1}次，获得{2}个碎片。", OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.name, startEnergy / 2, qiangDuoNumber);
            CommonRewardPanel.ShowList(_prompt);
        }
        autoStep = STEP_STOP;
    }
    // 开始自动抢夺碎片
    public void StartAutoQiangDuo()
    {
        // A cancel request is honoured at the next step, which ends the run with the usual
        // summary.
        if (autoStep == STEP_CANCEL)
        {
            StopAutoQiangDuo();
            return;
        }
        OrnamentsTemplateVO ornamnentChipsTemVO = OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO;

        // Walks the chip IDs in order and targets the first one that is missing or at count 0.
        // Energy below energyConsumption ends the run and opens the purchase panel.
        for (int i = 0; i < ornamnentChipsTemVO.stack; i++)
        {
            OrnamentChipsDataInfo equipmentData = OrnamentDataCenter.GetOrnamentChipsInBag(ornamnentChipsTemVO.ornamentsID * 100 + i + 1);
            //下一个碎片碎片为空
            if (equipmentData == null || equipmentData.OrnamentChipsInfo.count == 0)
            {
                if (RoleDataCenter.strengthEnergyInfo.energy < StaticDataCenter.GetConstVO().energyConsumption)
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", eSource.sourceFromOrnamentPanel);
                    StopAutoQiangDuo();
                    return;
                }
                // Stores the chip template so the role-list handler and the grab message use its
                // ID.
                OrnamentDataCenter.curQiangDuoSPItemVO = OrnamentsTemplateVODataCenter.GetTemplateVO(ornamnentChipsTemVO.ornamentsID * 100 + i + 1, true);
                OrnamentCGMessage.CG_Grab_RoleList(OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID, 0);
                autoStep = STEP_REQUEST_PLAYER;
                return;
            }
        }

        //抢玩一遍碎片,已经抢掉为止
        StopAutoQiangDuo();
    }

    //发送抢夺随机玩家
    public static void SetAutoGrabRoleInfoList(GC_Grab_RoleInfoList_Msg msg)
    {
        if (autoStep == UIOrnamentPickSuiPianPanel.STEP_CANCEL)
        {
            StopAutoQiangDuo();
            return;
        }
        foreach (RoleInfo role in msg.grabRoleInfoList)
        {
            // Only computer-controlled roles are taken from automatically. If the list has none,
            // the loop stops.
            if (role.type == 2)  //AI玩家
            {
                // The grab uses mode 2 with the role's key and the chip ID stored by
                // StartAutoQiangDuo.
                OrnamentCGMessage.CG_Grab_OrnamentsChip(role.rolekey, OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID, 2);
                autoStep = STEP_FIVE_TIMES;
                return;
            }
        }
        StopAutoQiangDuo();
    }

    //抢夺对方，收到抢夺结果消息
    public static void SetAutoGrabResult(GC_Grab_Result_Msg msg)
    {
        // Every reward item and card is added to the shared reward list. The chip count rises at
        // most once per message, because the loop breaks at the first reward entry holding a chip.
        if (msg.rewardsList != null && msg.rewardsList.Count > 0)
        {
            foreach (RewardsList reward in msg.rewardsList)
            {
                foreach (RewardData temp in reward.rewardDataList)
                {
                    CommonRewardPanel.AddItem(temp.rewardKind, temp.rewardId, temp.rewardCount);
                }
                if (reward.cardId > 0)
                {
                    CardTemplateVO cardTemp = CardTemplateVODataCenter.GetTemplateVO(reward.cardId);
                    CommonRewardPanel.AddItem(cardTemp.itmeType, cardTemp.itmeID, cardTemp.itmeNum);
                }
                if (OrnamentQiangDuoResultpanel.HasSPInRewardList(reward.rewardDataList))
                {
                    qiangDuoNumber++;
                    break;
                }
                else if (OrnamentQiangDuoResultpanel.HasSPInCard(reward.cardId))
                {
                    qiangDuoNumber++;
                    break;
                }
            }
        }
        // Returns to STEP_START even without rewards, so Update checks the bag again next frame
        // and requests another list if the chip is still missing.
        autoStep = UIOrnamentPickSuiPianPanel.STEP_START;
    }

    //发送合成消息
    private void SendComposeMsgToServer()
    {
        // The target ID is stored in OrnamentDataCenter before the compose request is sent.
        OrnamentDataCenter.ComposeOrnamentID = composeResultTempID;
        OrnamentCGMessage.CG_Streng_Compose(composeResultTempID);
    }


    public void PlayItemComposeEffect()
    {
        // The effect reference is optional, so playing is skipped when it is not assigned.
        if (composeEffect != null)
        {
            composeEffect.Play();
        }
    }

    public void OpenOrnamentDetailInfoPanel()
    {
        if (ornamentDataInfo != null && ornamentDataInfo.ornamentsTempVO != null)
        {
            // Opens the detail panel only when an ornament with a template is selected.
            UIPanelManagerGlobal.instance.OpenPanel("Global/OrnamentDetailPanel", EOrnamentPanelType.Show_Info, ornamentDataInfo.ornamentsTempVO);
        }
    }

    public void OnClickFindPathItem()
    {
        // Opens the material origin panel for the ornament item type, passing the configured
        // ornamentobtain value.
        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", StaticDataCenter.GetConstVO().ornamentobtain, EItemType.ornaments, false);
    }
	
}
