/*
 * Panel for sending a world or club broadcast message, paid for with an item or a free world chat.
 * _OnOpen reads the talk type and subscribes to the send result. _OnResume loads the item ID, word
 * limit, title and payment state and clears the input. OnSendBtnClicked checks the text, then
 * either sends it or, with no items, opens a quick-buy panel. A non-empty send result closes the
 * panel, and _OnClose unsubscribes.
 */
using UnityEngine;

public class UseHornPanel : UIPanelCtrlBase
{
    public UIInput inputWords;
    public UIImageCtrl itemIcon;
    public UILabel labelItemCount;
    public GameObject useGroup;
    public UILabel titleText;
    public UILabel lblFreeTimes;

    private int itemCount;
    private int maxWordNum;
	private EmTalkMsgType talkType;
    private int itemID;

    protected override void _OnOpen(params object[] obj)
    {
		if (obj.Length == 0)
		{
			talkType = EmTalkMsgType.World;
		}
		else
		{
			// obj[0] must be a boxed int. It is unboxed to int before the enum cast.
			talkType = (EmTalkMsgType)(int)obj[0];
		}

        DynamicDataCenter.RequestData(EmDataType.UseHornSendResult, OnReceiveSendResult, true);
    }


    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.UseHornSendResult, OnReceiveSendResult);
    }

    protected override void _OnPause()
    {
    }

    protected override void _OnResume()
    {
        // Set here rather than in _OnOpen, so every resume picks up the current constant values.
        itemID = StaticDataCenter.GetConstVO().worldoutid;
		if (talkType == EmTalkMsgType.World)
        {
            maxWordNum = StaticDataCenter.GetConstVO().worldoutmax;
            titleText.text = StormLocalization.Get("UseHorn_Title");
        }
		else if (talkType == EmTalkMsgType.Club)
        {
            maxWordNum = StaticDataCenter.GetConstVO().cluboutmax;
            titleText.text = StormLocalization.Get("UseHorn_ClubTitle");
        }


		if (talkType == EmTalkMsgType.World)
        {
            if (SystemDataCenter.freeChatTimes > 0 && StaticDataCenter.GetConstVO().freetalknum > 0)
            {
                lblFreeTimes.gameObject.SetActive(true);
                lblFreeTimes.text = SystemDataCenter.freeChatTimes.ToString();
				itemIcon.gameObject.SetActive(false);
				// itemCount is forced to 1 for free world chat and for club chat, so
				// OnSendBtnClicked sends without checking the bag.
				itemCount = 1;
            }
            else
            {
                lblFreeTimes.gameObject.SetActive(false);
				itemIcon.gameObject.SetActive(true);
				var itemType = 8;
                // GetCommonItemInfo returns a shared object, so ownCount is copied into itemCount
                // right away.
                var info = MaterialOriginPanel.GetCommonItemInfo(itemType, itemID, true);
                itemCount = (int)info.ownCount;
                itemIcon.SetImage(info.iconID);
                labelItemCount.text = itemCount.ToString();
            }
        }
        else
		{
            lblFreeTimes.gameObject.SetActive(false);
            itemIcon.gameObject.SetActive(false);
            itemCount = 1;
        }
        inputWords.value = string.Empty;
        inputWords.defaultText = string.Format(StormLocalization.Get("UseHorn_InputDefault"), maxWordNum);
        EventDelegate.Add(inputWords.onSubmit, TruncateChatInput);
    }


    public void TruncateChatInput()
    {
        string str = inputWords.value;
        str = str.Replace('\n', ' ');
        str = str.Trim();
        // The limit is twice maxWordNum in GetCharactorCount units. On submit, longer input is cut
        // down to that count.
        if (MUtils.GetCharactorCount(str) > maxWordNum * 2)
        {
            inputWords.value = MUtils.TruncateString(str, maxWordNum * 2, string.Empty);
        }
    }

    public void OnReceiveSendResult(params object[] paras)
    {
        // An empty result payload leaves the panel open.
        if (paras.Length == 0)
        {
            return;
        }

        CloseClick();
    }

    public void OnSendBtnClicked()
    {
        string str = inputWords.value;
        str = str.Replace('\n', ' ');
        str = str.Trim();
        if (string.IsNullOrEmpty(str))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("UseHorn_CannotBeEmpty"), true, "ffffff");
            return;
        }
        if (MUtils.GetCharactorCount(str) > maxWordNum * 2)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("UseHorn_TooMuchWords"), true, "ffffff");
            return;
        }

        // Only a count of exactly 0 leads to buying. If the quick shop has no offer for the item,
        // the click does nothing.
        if (itemCount == 0)
        {
			if (itemCount <=0)
			{
				var shopData = ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, itemID);
				if (shopData == null)
				{
					return;
				}
				UIPanelManagerLocal.instance.OpenPanel("City/ShopMulBuy", shopData);
			}
        }
        else
        {
            SystemCGMessage.CG_Send_WorldOut((int)talkType, str, true);
        }
    }

	public void OnBuyBtnClicked()
	{
		// Opens the item detail tips for type 8 and the horn item ID, anchored at the item icon.
		UIPanelManagerLocal.instance.OpenPanel("Global/ItemDetailTipsPanel", 8, itemID, itemIcon.transform);
	}

    public void OnCanelBuyBtnClicked()
    {
        CloseClick();
    }

	public void OnClick()
	{
		CloseClick ();
	}
}
