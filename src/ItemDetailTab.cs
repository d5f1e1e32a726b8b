/*
 * Detail tab for a bag item. RefreshDetail stores the item and fills the name, description, and
 * use and sell button states from template flags. For the pet essence item it also runs a
 * countdown that ends in TimeOver. onUseClick first checks the role level. It then either opens a
 * panel named by the template or sends a use request to the server. OnSellClick opens the
 * multi-sell panel for the stored item.
 */
using System;
using UnityEngine;

public class ItemDetailTab : MonoBehaviour
    {
        private ItemDataInfo itemDataInfo;
        public UILabel nameLable;
        public UILabel description;
        public UICountDownTimer timeRemainTimer;
        public UILabel timeRemain;
        public UIIconCtrl icon;
        public UIButton3 useButton;
        public UIButton3 sellButton;

        public void RefreshDetail(ItemDataInfo info)
        {
            itemDataInfo = info;
            ItemTemplateVO itemTemplateVO = info.itemTemplateVO;
            // With no template nothing is refreshed, though itemDataInfo has already been replaced
            // for the click handlers.
            if (itemTemplateVO != null)
            {
                icon.SetItemWithOutName(itemDataInfo);

                // The name color follows the template trait through the hero quality color helper,
                // and "[-]" closes the color tag.
                nameLable.text = MUtils.GetHeroQualityColor(itemTemplateVO.trait) + StormLocalization.Get(itemTemplateVO.nameID) + "[-]";
                string description = StormLocalization.Get(itemTemplateVO.displayID);
                this.description.text = description;
                this.useButton.gameObject.SetActive(true);
                // Use and sell are enabled for any nonzero template flag.
                this.useButton.isEnabled = !(info.itemTemplateVO.use == 0);
                this.sellButton.isEnabled = !(info.itemTemplateVO.isSale == 0);
				
				//如果是宠物的精华，那么显示计时宠物精华的剩余时间
                timeRemainTimer.enabled = false;
                // The timer was switched off just above, so for any other item it stays off and
                // only the label is hidden.
                if (itemDataInfo.itemTemplateVO.itmeID == StaticDataCenter.GetConstVO().petEssenceID)
                {
                    this.timeRemain.gameObject.SetActive(true);
                    // Remaining milliseconds = getTime + lasttime - server time, cast through int, so a
                    // span beyond the int range wraps.
                    long lastTime = (int)(itemDataInfo.itemBagInfo.getTime + itemTemplateVO.lasttime - SystemDataCenter.GetServerTime());
                    // A positive remainder starts a system-time countdown, given this GameObject
                    // and the name "TimeOver", with each tick formatted by ShowTreasureTimeLabel.
                    // Zero or less expires the item right away.
                    if (lastTime > 0)
                    {
                        timeRemainTimer.enabled = true;
                        this.timeRemainTimer.StartCountDown(lastTime, this.gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime, 0, null);
                        timeRemainTimer.SetShowTimeFunc(ShowTreasureTimeLabel);
                    }
                    else
                    {
                        TimeOver();
                    }
                }
                else
                {
                    this.timeRemain.gameObject.SetActive(false);
                }
            }
        }
        public void ShowTreasureTimeLabel(long time, UILabel timeLabel)
        {
            timeLabel.text = MUtils.GetHourMinuteSecondString(time);
        }
        /// <summary>
        /// Called by the countdown at zero, or directly when the item has already expired. It hides
        /// the use button until the next refresh shows it again.
        /// </summary>
        public void TimeOver()
        {
            this.timeRemain.text = StormLocalization.Get("ID_General_Item_TimeOut");
            this.useButton.SetState(false);
            this.useButton.gameObject.SetActive(false);
        }

        #region 按钮响应函数
        public void onUseClick()
        {
            TDDebug.LogUI("onUseClick");

            int roleLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;

            // Below the template's uselevel, only a prompt with the required level is shown.
            if (roleLevel < itemDataInfo.itemTemplateVO.uselevel)
            {
                UIPopTipsManager.PopText(string.Format(StormLocalization.Get("BagUseLevelPrompt"), itemDataInfo.itemTemplateVO.uselevel), true, "ffffff");
                return;
            }

            //存在usePanel，说明是基于面板的功能使用道具，不用请求服务器直接打开对应的面板，不存在usePanel，则请求服务器执行对应的功能
            if (!String.IsNullOrEmpty(itemDataInfo.itemTemplateVO.usePanel))
            {
                if (RoleDataCenter.IsFunctionOpened(itemDataInfo.itemTemplateVO.usePanelID))
                {
                    // usePanel holds a panel name, optionally followed by a comma and an index;
                    // "Name,2" opens Name with 2. A missing or unparsable index becomes -1, and
                    // the panel then opens with no extra argument.
                    string[] panelInfo = itemDataInfo.itemTemplateVO.usePanel.Split(',');
                    string panelName;
                    int tableIndex = -1;
                    panelName = panelInfo[0];
                    if (panelInfo.Length > 1)
                    {
                        tableIndex = MUtils.PraseInt(panelInfo[1], -1);
                    }


                    if (tableIndex == -1)
                    {
                        UIPanelManagerLocal.instance.OpenPanel(panelName);
                    }
                    else
                    {
                        UIPanelManagerLocal.instance.OpenPanel(panelName, tableIndex);
                    }
                }
                else
                {
                    UIPopTipsManager.PopText(StormLocalization.Get("BagItemFunctionOpen"), true, "ffffff");
                }
                // Panel-based items always return here, so no use request is sent for them.
                return;
            }

            if (itemDataInfo != null)
            {
                // With more than one in the stack, a batch-usable item opens the batch panel and
                // any other item uses one. A stack of one or less uses its whole count.
                if (itemDataInfo.itemBagInfo.count > 1)
                {
                    if (itemDataInfo.itemTemplateVO.batchUse == 1)
                    {
                        UIPanelManagerLocal.instance.OpenPanel("City/BagBatchUse", itemDataInfo);
                    }
                    else
                    {
                        BagInfoCGMessage.CG_UseItem_BagInfo(itemDataInfo.itemBagInfo.key, 1, true);
                    }
                }
                else
                {
                    BagInfoCGMessage.CG_UseItem_BagInfo(itemDataInfo.itemBagInfo.key, itemDataInfo.itemBagInfo.count, true);
                }
                // The hero gift flag is set on every path above, even when only the batch panel
                // was opened.
                if (itemDataInfo.itemTemplateVO.type == (int)ItemType.HERO_LEVELUP_PACK)
                {
                    BagDataCenter.isHeroGiftBagUsed = true;
                }
            }
        }

        public void OnSellClick()
        {
            // Does nothing until RefreshDetail has stored an item.
            if (itemDataInfo == null)
            {
                return;
            }
            UIPanelManagerLocal.instance.OpenPanel("City/BagMulSell", this.itemDataInfo);
        }

        private int PraseInt(string str, int defValue)
        {
            try
            {
                return Convert.ToInt32(str);
            }
            catch (Exception)
            {
                return defValue;
            }
        }
        #endregion
    }
