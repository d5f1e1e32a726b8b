/*
 * Drives one treasure-chest card: its single and ten-draw costs, free-draw status, cooldown
 * countdown, owned key item count and headline reward. SetInfo stores the data and refreshes
 * everything. ShowTreasureItemDetailData picks gold or item costs, ShowTreasureItemTimeData sets
 * the free and cooldown widgets, and Update counts the cooldown down from the data center's last
 * refresh time. The draw buttons check IsConsumeEnough and block input with the shared click mask.
 * They then send the request either at once or after the drop effect finishes.
 */
using UnityEngine;

using System.Collections.Generic;

public class TreasureItemCtrl : MonoBehaviour
{
    #region treasure info
    /// <summary>
    /// Values of treasureTempVO.freeType: 1 grants a daily count of free single draws, and 2 grants
    /// a free single draw whenever the cooldown reaches zero.
    /// </summary>
    public const int FREE_TYPE_DAILY_FREE = 1;
    public const int FREE_TYPE_CD_FREE = 2;
	//显示免费

	public GameObject objFreeLabel;
	//显示cd时间
	public UILabel lblConsumeCD;
	public GameObject objConsumeCD;
    //显示免费次数
	public UILabel lblTodayFreeTimes;
	public GameObject objTodayFreeTimes;
	//本次免费
	public GameObject objThisTimeFree;
	private bool isHideCD = false;//是否隐藏CD时间,在抽一次之后，更新当前抽奖的信息，把CD更新两秒隐藏
	private long freeCDTime = 0L;//抽奖剩余的时间

	//宝箱名字，不能为空
	public UILabel lblName;
	
	//宝箱图片，必须要的
	public UITextureCtrl imgCtrl;

	public TreasureItemData treasureItemData;
	
	
	//显示一次需要的物品图标
	public UIImageCtrl objConOneItemIcon;
	//显示一次需要的金币icon
    public GameObject objConOneGoldIcon;
	//显示一次需要物品的信息
	public UILabel lblConsumeOneInfo;
	
	//显示十次需要的物品图标
	public UIImageCtrl objConTenItemIcon;
	//显示十次需要的金币icon
    public GameObject objConTenGoldIcon;
	//显示十次需要的物品信息
	public UILabel lblConsumeTenInfo;
	
	//显示当前拥有物品icon
	public GameObject objCurTreasureItemNum;
	//显示当前道具
	public UIImageCtrl imgCurTreasureItem;
	//显示拥有的物品数量
	public UILabel lblCurTreasureItemNum;
	
	//节省图标
	public UIImageCtrl saveItemIcon;
	//金币图标
    public GameObject saveGoldIcon;

	//节省金币数量
	public UILabel saveConsumeLabel;

	//点击盒子弹出宝箱详情界面
	public GameObject treasureDetailPanel;//宝箱详细面板
	public UIIconCtrl detailItem;//宝箱代表物品
    #endregion
    //播放掉落
    public UIParticleEffect dropsEffect;
    /// <summary>
    /// Seconds the drop effect plays before the draw request is sent.
    /// </summary>
    private float dropsEffectTime = 1.0f;

	//显示当前持有物品数量
	private int treasureItemCount; 

	/// <summary>
	/// 显示宝箱详细数据
	/// </summary>
	public void ShowTreasureItemDetailData(){
        // Starts from the gold-cost layout; the free-draw and owned-item checks below override it.
        objConOneGoldIcon.SetActive(true);
        objConOneItemIcon.gameObject.SetActive(false);
        objFreeLabel.SetActive(false);
        lblConsumeOneInfo.gameObject.SetActive(true);
		lblConsumeOneInfo.text = treasureItemData.treasureTempVO.oneNum.ToString();

        objConTenGoldIcon.SetActive(true);

        saveGoldIcon.SetActive(true);

        objConTenItemIcon.gameObject.SetActive(false);
        saveItemIcon.gameObject.SetActive(false);

		lblConsumeTenInfo.text = treasureItemData.treasureTempVO.tenNum.ToString();

        // Gold saved by the ten-draw. For example, oneNum 100 and tenNum 900 give 100*10-900 =
        // 100.
        saveConsumeLabel.text = (treasureItemData.treasureTempVO.oneNum * 10 - treasureItemData.treasureTempVO.tenNum).ToString();
		// Reloads the countdown from server data so Update restarts from the latest value.
		freeCDTime= treasureItemData.treasureInfo.freeCdTime;
        bool isConsumeOneFree = false;
        // For a daily free chest with no cooldown, the gold price shows only when no free draws
        // are left, and the counter reads left/total, e.g. 2/3.
        if (treasureItemData.treasureTempVO.freeType == 1) {        //每日免费
            if ( treasureItemData.treasureInfo.freeCdTime <= 0L)
            {
				objTodayFreeTimes.SetActive(true);
                objConsumeCD.SetActive(false);
                objConOneGoldIcon.SetActive( treasureItemData.treasureInfo.leftTimes == 0);
                lblConsumeOneInfo.gameObject.SetActive(treasureItemData.treasureInfo.leftTimes == 0);
				objFreeLabel.SetActive( ( treasureItemData.treasureInfo.leftTimes> 0) );
				lblTodayFreeTimes.text = string.Format("{0}/{1}",treasureItemData.treasureInfo.leftTimes,treasureItemData.treasureTempVO.freeNum);
				
                isConsumeOneFree = treasureItemData.treasureInfo.leftTimes > 0;
			}
			else{
				objTodayFreeTimes.SetActive(false);
				objConsumeCD.SetActive(true);
			}
        } else if (treasureItemData.treasureTempVO.freeType == 2) { //CD免费
            // For a cooldown-free chest whose cooldown has expired, this single draw is free.
            if ( treasureItemData.treasureInfo.freeCdTime <= 0L)
            {
                isConsumeOneFree = true;
                objConOneGoldIcon.SetActive(false);
				objFreeLabel.SetActive(true);
                objThisTimeFree.SetActive(true);
                objConsumeCD.SetActive(false);
				objTodayFreeTimes.SetActive(false);
			}
			else{
				objTodayFreeTimes.SetActive(false);
                objThisTimeFree.SetActive(false);
                objConsumeCD.SetActive(true);
			}
		}
		
		//显示当前持有的道具
		ItemTemplateVO tempItem = ItemTemplateVODataCenter.GetTemplateVO(treasureItemData.treasureTempVO.itemID,true);
		
		// When no template exists for the cost item, the owned-count box stays hidden and an error
		// is logged.
		objCurTreasureItemNum.SetActive(false);
		if(tempItem != null){
			 // The owned count is cached here and later reused by the single-draw check in
			 // IsConsumeEnough.
			 treasureItemCount = BagDataCenter.GetItemNumByID(tempItem.itmeID);
			objCurTreasureItemNum.SetActive(true);
			imgCurTreasureItem.SetImage(tempItem.piture);
			lblCurTreasureItemNum.text = treasureItemCount.ToString();

            //十连抽拥有的物品数量判断X
            if (treasureItemCount >= treasureItemData.treasureTempVO.itemTenNum || treasureItemData.treasureTempVO.isDiamond==0)
            {
                // Item cost replaces gold for the ten-draw when enough items are held or the chest
                // never takes diamonds. The saving is then counted in items, e.g. itemNum 1 and
                // itemTenNum 9 save 1.
                objConTenGoldIcon.SetActive(false);
                saveGoldIcon.SetActive(false);
                objConTenItemIcon.gameObject.SetActive(true);
                objConTenItemIcon.SetImage(tempItem.piture);
                saveItemIcon.gameObject.SetActive(true);
                saveItemIcon.SetImage(tempItem.piture);
                lblConsumeTenInfo.text = treasureItemData.treasureTempVO.itemTenNum.ToString();
                saveConsumeLabel.text = (treasureItemData.treasureTempVO.itemNum * 10 - treasureItemData.treasureTempVO.itemTenNum).ToString();
            }
            //单次抽拥有的物品判断
            if (treasureItemCount >= treasureItemData.treasureTempVO.itemNum || treasureItemData.treasureTempVO.isDiamond == 0)
            {
                // A free single draw keeps its free label instead of an item price.
                if (!isConsumeOneFree)
                {
                    objConOneGoldIcon.SetActive(false);
                    objConOneItemIcon.gameObject.SetActive(true);
                    lblConsumeOneInfo.gameObject.SetActive(true);
                    objConOneItemIcon.SetImage(tempItem.piture);
                    lblConsumeOneInfo.text = treasureItemData.treasureTempVO.itemNum.ToString();
                }
                

            }
        }
        else
        {
            Debug.LogError("探宝消耗的道具不存在，id=" + treasureItemData.treasureTempVO.itemID);
                
        }

        // Whatever the branches above set, the single-draw price label ends up shown exactly when
        // that draw is not free.
        lblConsumeOneInfo.gameObject.SetActive(!isConsumeOneFree);
	}
    /// <summary>
    /// 更新CD时间
    /// </summary>
    void Update() {
		// Counts down only while the card is visible, not hidden, and has positive remaining time.
		// The -1 written on expiry stops further ticks and requests until new data resets
		// freeCDTime.
		if(gameObject.activeInHierarchy && !isHideCD && freeCDTime>0 && treasureItemData!=null){
			float lateTime = Time.realtimeSinceStartup - TreasureDataCenter.lastUpdateTreasureDataTimeLst[treasureItemData.treasureInfo.id];
			// Elapsed time since the last data refresh is cast to whole seconds before scaling.
			// For example, 5000 ms left after 2.7 s gives 5000 - 2000 = 3000.
			freeCDTime = treasureItemData.treasureInfo.freeCdTime - (long)lateTime*1000;

			// The label receives whole seconds.
			lblConsumeCD.text = MUtils.GetTimeString((long)freeCDTime/1000);
            
            if( (freeCDTime) <= 0){//CD时间到，发送一次更新宝箱数据的请求
				TreasureDataCenter.UpdateTreasureCDInfo(treasureItemData.treasureInfo.id);
                // Set below zero so the expiry request fires once.
                freeCDTime = -1;
			}
        }
    }
	/// <summary>
	/// 设置宝箱信息
	/// </summary>
	/// <param name="data">宝箱数据</param>
	public void SetInfo(TreasureItemData data){
		// Data must be stored first because every refresh below reads treasureItemData.
		treasureItemData= data;
		ShowTreasureItemDetailData();
		// The template name is a localization key.
		lblName.text = StormLocalization.Get(treasureItemData.treasureTempVO.treasureName);

        //默认关闭物品详情
        treasureDetailPanel.SetActive(false);

        //设置免费抽的cd时间
        ShowTreasureItemTimeData();

        //更新掉落物品显示的物品
		RefreshDetailPanelItem(treasureItemData.treasureInfo.id);
	}

    /// <summary>
    /// 生成掉落库物品
    /// </summary>
    /// <param name="treasureID"></param>
    private void RefreshDetailPanelItem(int treasureID)
    {
        // Looks up the lottery by the treasure's info id and shows at most one headline reward,
        // the first one found. With no lottery or no important entry, the detail icon keeps its
        // previous content.
        LotteryTemplateVO lotteryTempVO = LotteryTemplateVODataCenter.GetTemplateVO(treasureID, true);
        if (lotteryTempVO != null)
        {
            //掉落物品列表
            List<RewardData> dropItemList = new List<RewardData>();

            List<ItemLibraryTemplateVO> itemList = StaticDataCenter.GetItemLibraryTemplateVOList(lotteryTempVO.library);
            List<ItemLibraryTemplateVO> itemListTen = StaticDataCenter.GetItemLibraryTemplateVOList(lotteryTempVO.tenTimes);

            //十连抽有重要物品的时候，掉落列表就是重要物品，否则读取普通掉落物品列表
            foreach (ItemLibraryTemplateVO itemLib in itemList)
            {
                // Takes the first important entry of the normal library; the ten-draw library is
                // consulted only if none was found.
                if (itemLib.isImportant == 1)
                {
                    RewardData ardtmp = new RewardData();
                    SetDropItemData(ref ardtmp, itemLib);
                    dropItemList.Add(ardtmp);
                }
                if(dropItemList.Count>=1) break;
            }
            foreach (ItemLibraryTemplateVO itemLib in itemListTen)
            {
                // Skips the whole loop once an entry was found above.
                if (dropItemList.Count >= 1) break;
                if (itemLib.isImportant == 1)
                {
                    RewardData ardtmp = new RewardData();
                    SetDropItemData(ref ardtmp, itemLib);
                    dropItemList.Add(ardtmp);
                }
                if (dropItemList.Count >= 1) break;
            }

            //设置显示的物品
            if (dropItemList.Count > 0) detailItem.SetInfo(dropItemList[0].rewardId, dropItemList[0].rewardKind, dropItemList[0].rewardCount, null);
        }
    }
    /// <summary>
    /// 从物品库设置到掉落库
    /// </summary>
    /// <param name="da"></param>
    /// <param name="itemLib"></param>
    private void SetDropItemData(ref RewardData da ,ItemLibraryTemplateVO itemLib)
    {
        // Copies type, count and id; ref ensures the caller's variable sees the values whether
        // RewardData is a class or a struct.
        da.rewardKind = itemLib.itemType;
        da.rewardCount = itemLib.itemNum;
        da.rewardId = itemLib.itemID;
    }

    /// <summary>
    /// 设置是否隐藏cd时间
    /// </summary>
    /// <param name="isHideCDTime"></param>
    public void SetCDShowState (bool isHideCDTime = false)
    {
        // With no argument the timer widgets are shown again; the state also pauses the countdown
        // in Update.
        isHideCD = isHideCDTime;

        ShowTreasureItemTimeData();
    }

    /// <summary>
    /// 显示宝箱免费时间
    /// </summary>
    void ShowTreasureItemTimeData()
    {
        // Hidden mode only turns widgets off and leaves freeCDTime untouched.
        if (isHideCD)
        {
            objFreeLabel.gameObject.SetActive(false);
            objConsumeCD.gameObject.SetActive(false);
            objTodayFreeTimes.gameObject.SetActive(false);
        }
        else
        {
            objFreeLabel.SetActive(false);
            // Visible mode reloads freeCDTime and repeats the free-state layout of
            // ShowTreasureItemDetailData without touching prices.
            freeCDTime = treasureItemData.treasureInfo.freeCdTime;
            if (treasureItemData.treasureTempVO.freeType == 1)
            {        //每日免费
                if (treasureItemData.treasureInfo.freeCdTime <= 0L)
                {
                    objFreeLabel.SetActive( ( treasureItemData.treasureInfo.leftTimes> 0) );
                    objConsumeCD.SetActive(false);

                    objTodayFreeTimes.gameObject.SetActive(true);
                    lblTodayFreeTimes.text = string.Format("{0}/{1}",treasureItemData.treasureInfo.leftTimes,treasureItemData.treasureTempVO.freeNum);
                    
                }
                else
                {
                    objConsumeCD.SetActive(true);
                    objTodayFreeTimes.gameObject.SetActive(false);
                    
                }
            }
            else if (treasureItemData.treasureTempVO.freeType == 2)
            { //CD免费
                if (treasureItemData.treasureInfo.freeCdTime <= 0L)
                {
                    objFreeLabel.SetActive(true);
                    objThisTimeFree.SetActive(true);
                    objConsumeCD.SetActive(false);

                    objTodayFreeTimes.gameObject.SetActive(false);
                }
                else
                {
                    objConsumeCD.SetActive(true);
                    objThisTimeFree.SetActive(false);
                    objTodayFreeTimes.gameObject.SetActive(false);
                }
            }
        }
    }

	/// <summary>
	/// 点击按钮，抽奖
	/// </summary>
	public void TreasureOneTimes(){
        // Nothing happens before SetInfo has supplied data.
        if (null != treasureItemData && null != treasureItemData.treasureInfo)
        {
            //判断物品的数量或者砖石的数量，是否足够去探宝。
            if (IsConsumeEnough(1)) {
                // The click mask blocks further input until ToCGOneLottery clears it.
                TreasureUIpanel.Instance.ObjClickMask.SetActive(true);
                // With animation skipped, the request is sent immediately and CG_Show_Lottery
                // follows it. Otherwise the drop background and effect play, and the request goes
                // out when the effect calls back.
                if (TreasureUIpanel.Instance.isJumpAnimator) {
                    ToCGOneLottery();
                    LotteryCGMessage.CG_Show_Lottery(true);
                }
                else {
                    TreasureUIpanel.Instance.dropsBG.SetActive(true);
                    dropsEffect.Play(dropsEffectTime, ToCGOneLottery);
                }            
            }
        }
	}
    /// <summary>
    /// Shared end step of both paths: unblocks input and requests one draw for this treasure.
    /// </summary>
    private void ToCGOneLottery() {
        TreasureUIpanel.Instance.ObjClickMask.SetActive(false);
        LotteryCGMessage.CG_Lottery(treasureItemData.treasureInfo.id,1,true);        
    }

    /// <summary>
    /// 点击按钮，十次抽奖
    /// </summary>
    public void TreasureTenTimes(){
		//判断物品的数量或者砖石的数量，是否足够去探宝。
        if (null != treasureItemData && null != treasureItemData.treasureInfo && IsConsumeEnough(10)) {
            // Same flow as TreasureOneTimes with a count of 10.
            TreasureUIpanel.Instance.ObjClickMask.SetActive(true);
            if (TreasureUIpanel.Instance.isJumpAnimator) {
                ToCGTenLottery();
                LotteryCGMessage.CG_Show_Lottery(true);
            } else {
                TreasureUIpanel.Instance.dropsBG.SetActive(true);
                dropsEffect.Play(dropsEffectTime, ToCGTenLottery);
            }                            
        }
	}
    private void ToCGTenLottery() {
        TreasureUIpanel.Instance.ObjClickMask.SetActive(false);
        LotteryCGMessage.CG_Lottery(treasureItemData.treasureInfo.id, 10, true);                    
    }

	/// <summary>
	/// 抽奖消耗判断
	/// </summary>
	/// <returns><c>true</c>, if consume enough was ised, <c>false</c> otherwise.</returns>
	/// <param name="count">One times...1or10</param>
	bool IsConsumeEnough(int count){
        // Returns true for a usable free single draw. Otherwise it checks owned items, then
        // diamonds when the chest allows them, and opens the material source panel for whatever is
        // short.
        bool isConsumeEnough = true;
        //添加免费抽选择只有免费才可以抽这些
        if (count ==1 && treasureItemData.treasureTempVO.freeType==FREE_TYPE_DAILY_FREE)
        {
            // A daily free draw needs both remaining free draws and an expired cooldown; an
            // unusable free draw falls through to the paid checks.
            if (treasureItemData.treasureInfo.leftTimes > 0 && treasureItemData.treasureInfo.freeCdTime <= 0L)
            {
                return isConsumeEnough;
            }
        }else if (count == 1 && treasureItemData.treasureTempVO.freeType == FREE_TYPE_CD_FREE) { 
            if(treasureItemData.treasureInfo.freeCdTime <= 0L)
            {
                return isConsumeEnough;
            }
        }

        int needConsume = 0;
        if (count == 10) {//十次抽奖判断
            needConsume = treasureItemData.treasureTempVO.itemTenNum;

			// The ten-draw path refreshes the owned count from the bag. The single path below
			// reuses the value cached by ShowTreasureItemDetailData or an earlier ten-draw check.
			treasureItemCount = BagDataCenter.GetItemNumByID(treasureItemData.treasureTempVO.itemID);
			if ( treasureItemCount < needConsume) {//物品不足判断砖石数量是否足够
                // Diamonds are compared with tenNum. For example, 8 keys owned against itemTenNum
                // 10, with isDiamond 1 and tenNum 900, needs 900 diamonds.
                if (treasureItemData.treasureTempVO.isDiamond == 1) {
                    needConsume = treasureItemData.treasureTempVO.tenNum;
					if ((RoleDataCenter.roleInfoData.roleResBean.diamond ) < needConsume) {
                        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
                        isConsumeEnough = false;
                    }
                } else {//物品不足，弹出提示框
					UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", treasureItemData.treasureTempVO.itemID,treasureItemData.treasureTempVO.itemType);
                    isConsumeEnough = false;
                }
            }
		} else {//单次抽奖判断
            needConsume = treasureItemData.treasureTempVO.itemNum;
			if ( treasureItemCount  < needConsume) {//物品数量不够判断砖石数量是否足够
                if (treasureItemData.treasureTempVO.isDiamond == 1) {
                    needConsume = treasureItemData.treasureTempVO.oneNum;
					if ((RoleDataCenter.roleInfoData.roleResBean.diamond ) < needConsume) {
                        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
                        isConsumeEnough = false;
                    }
                } else {//物品不足，弹出提示框
					UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", treasureItemData.treasureTempVO.itemID,treasureItemData.treasureTempVO.itemType);
                    isConsumeEnough = false;
                }
            }
		}
        return isConsumeEnough;
    }
    /// <summary>
    /// Turns all detail panels off through the shared panel, then opens this card's.
    /// </summary>
    public void OnClickDetailBox() {
        TreasureUIpanel.Instance.SetAllDetailPanelOff();
        treasureDetailPanel.SetActive(true);
    }
}
