/*
 * Keeps App Store purchases until the game server accepts them. AppStoreGameSDK registers each
 * purchase as a pending order. The native store result then pairs the order with its charge data
 * by product id. The pairing is saved to PlayerPrefs under a per-role key and posted to the
 * server. After store init, or after each server reply, RestoreLastReceipt resends stored receipts
 * one at a time, from newest to oldest, so receipts left over from earlier sessions are retried.
 * The server's result code decides whether a receipt is deleted or kept.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;
using System;
using Object = System.Object;


public class AppStoreCallBackMessage : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so GetInstance returns null until this component has woken.
    /// </summary>
    private static AppStoreCallBackMessage _instance;

    public static AppStoreCallBackMessage GetInstance()
    {
        return _instance;
    }

	/// <summary>
	/// True while the request in flight comes from a live purchase, false while a stored receipt is
	/// being replayed; only a live purchase shows a failure notice.
	/// </summary>
	private bool isRealiyCharge;
    /// <summary>
    /// Orders waiting for a store result; an order leaves this list once its charge data arrives.
    /// </summary>
    private List<AppStoreOrderBean> orderList = new List<AppStoreOrderBean>();
    /// <summary>
    /// Replay cursor into the stored receipt list; any negative value ends the replay.
    /// </summary>
    private int restoreLastReceiptIndex = 0;

    void Awake()
    {
        _instance = this;
    }

    public void RemoveAllData()
    {
        orderList.Clear();
    }

    public void AddOrder(string orderId, string amount, string productId)
    {
        AppStoreOrderBean bean = new AppStoreOrderBean(orderId, amount, productId);
        orderList.Add(bean);
    }

    /// <summary>
    /// Returns the first order, in insertion order, for this product that has no charge data yet,
    /// so two buys of one product are matched oldest first; a null or empty list gives null.
    /// </summary>
    public AppStoreOrderBean FindOrderByProductId(string productId, List<AppStoreOrderBean> list)
    {
        if (list == null || list.Count == 0)
        {
            return null;
        }

        foreach (AppStoreOrderBean item in list)
        {
            if (productId == item.productId && item.chargeDataStr == null)
                return item;
        }

        return null;
    }

    public void OnAppStoreCallBack(string callbackMessage)
    {
    }

    public void OnAppStoreInitChargeSuccess(string callbackMessage)
    {
        Debug.Log("OnAppStoreInitChargeSuccess " + callbackMessage);
        ForceInputCtrl.ShowForceInputPanel(false);
	    var lastReceiptCount = this.GetReceiptCount();
	    // Starts the replay at the newest receipt, e.g. 3 stored gives index 2; with none stored
	    // it gives -1 and RestoreLastReceipt does nothing.
	    this.restoreLastReceiptIndex = lastReceiptCount - 1;
        this.RestoreLastReceipt();
    }

    public void OnAppStoreInitChargeFail(string callbackMessage)
    {
        Debug.Log("OnAppStoreInitChargeFail " + callbackMessage);
        ForceInputCtrl.ShowForceInputPanel(false);
    }

    public void OnSendBuyProductSendSuccess(string callbackMessage)
    {
        Debug.Log("OnSendBuyProductSendSuccess " + callbackMessage);
    }

    public void OnSendBuyProductSendFailed(string callbackMessage)
    {
        Debug.Log("OnSendBuyProductSendFailed " + callbackMessage);
        ForceInputCtrl.ShowForceInputPanel(false);
    }

    public void OnSendBuyProductSendFinishFailed(string callbackMessage)
    {
        Debug.Log("OnSendBuyProductSendFinishFailed " + callbackMessage);
        ForceInputCtrl.ShowForceInputPanel(false);
    }

    public void OnSendBuyProductSendFinish(string callbackMessage)
    {
        Debug.Log("OnSendBuyProductSendFinish " + callbackMessage);
    }

    public void OnSendBuyProductSendResult(string callbackMessage)
    {
        Debug.Log("OnSendBuyProductSendResult callbackMessage : " + callbackMessage);
		isRealiyCharge = true;
		
        // Expects "productId#chargeData".
        string[] strArray = callbackMessage.Split('#');
        if (strArray.Length != 2)
        {
            Debug.LogError("OnSendBuyProductSendResult callbackMessager error " + callbackMessage);
        }
        string productId = strArray[0];
        string chargeDataStr = strArray[1];

        AppStoreOrderBean orderBean = FindOrderByProductId(productId, this.orderList);

        if (orderBean != null)
        {
            orderBean.chargeDataStr = chargeDataStr;
            // The matched order is dropped from the pending list and saved locally before it is
            // sent, so the receipt survives a failed request and can be replayed later.
            orderList.Remove(orderBean);
            var receiptData = orderBean.ToString();
            this.AddReceiptToLocal(receiptData);
            this.SendReceiptToServer(receiptData);
        }
    }

    public void SendReceiptToServer(string receipt)
    {
        // A stored receipt must split on '#' into exactly orderId, amount and receipt data;
        // anything else is logged and skipped.
        string[] strArray = receipt.Split('#');
        if (strArray.Length != 3)
        {
            Debug.Log("OnSendBuyProductSendResult strArray length : " + strArray.Length);
            return;
        }
        string orderID = strArray[0];
        string amount = strArray[1];
        string receiptdata = strArray[2];

        StartCoroutine(SendCodeToServer(orderID, amount, receiptdata));
    }

    IEnumerator SendCodeToServer(string orderID, string amount, string receiptBase64)
    {
        var strbld = new StringBuilder();
        strbld.AppendFormat("{0}chargeAppstore.py", DownloadManager.loginServerInfo);
        Debug.LogError("AppStore charge request : orderId " + orderID + " amount " + amount + " chargeDataBase64 " + receiptBase64);

        WWWForm form = new WWWForm();
        form.AddField("orderId", orderID);
        form.AddField("amount", amount);
        form.AddField("chargeData", receiptBase64);

        Debug.Log("WWWForm app store " + form.ToString());
        WWW www = new WWW(strbld.ToString(), form);
        yield return www;
		// Runs whether or not the request failed, so the input block is always lifted once a reply
		// arrives.
		ForceInputCtrl.ShowForceInputPanel(false);
        // On a network error the receipt stays stored and RestoreLastReceipt is not called, so
        // replay stops here until the next trigger.
        if (www.error != null)
        {
            Debug.LogError("AppStore charge 请求失败 : orderId " + orderID + " amount " + amount + " chargeDataBase64 " + receiptBase64);
        }
        else
        {
            Debug.Log("request ok : " + www.text);

            var returns = www.text.Split('&');
            // The reply is '&'-separated and its first field is the numeric result code.
            switch ((EmErrorNotice)(int.Parse(returns[0])))
            {
                case EmErrorNotice.APPSTORECHARGE_SUCC:
                    Debug.LogError("AppStore charge success : orderId " + orderID + " amount " + amount + " chargeDataBase64 " + receiptBase64);
                    long orderId = 0;
                    try
                    {
                        // An order id that does not parse leaves orderId at 0, which is still
                        // passed on.
                        orderId = Convert.ToInt64(orderID);
                    }
                    catch(Exception)
                    {
                    }
                    // Deleting the receipt before moving the cursor keeps the earlier entries at
                    // their indices, since only later entries shift.
                    this.RemoveReceiptToLocal(receiptBase64);
                    RestoreLastReceipt();
                    RechargeManager.GetInstance().AddOrder(orderId);
                    break;
                case EmErrorNotice.APPSTORECHARGE_CHARGEDATA_USED:
                    this.RemoveReceiptToLocal(receiptBase64);
                    RestoreLastReceipt();
                    break;
                // Any other code keeps the receipt stored for a later retry but still moves on to
                // the next older one.
                default:
                    if (this.isRealiyCharge)
                    {
                        MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)(int.Parse(returns[0]))).ToString()));
                    }
                    Debug.LogError("AppStore charge failed : orderId " + orderID + " amount " + amount + " returnCode " + returns[0] + " chargeDataBase64 " + receiptBase64);
                    RestoreLastReceipt();
                    break;
            }
        }
    }	

	public void RestoreLastReceipt()
	{
		if (this.restoreLastReceiptIndex < 0)
        {
			return;
        }

        Debug.Log("RestoreLastReceipt");

		// Reads the entry and then moves the cursor down by one, so each server reply steps one
		// receipt older. An empty or missing entry sends nothing, and with no reply coming back
		// the chain ends.
		var receipt = this.GetReceiptFormLocal(this.restoreLastReceiptIndex);

		this.restoreLastReceiptIndex--;

        if (!string.IsNullOrEmpty(receipt))
        {
            this.isRealiyCharge = false;
            Debug.Log("RestoreLastReceipt after " + receipt);
            this.SendReceiptToServer(receipt);
        }
	}

	//-------------Receipt StringDic
    public string GetReceiptTableKey()
    {
        // Receipts are stored per role, so switching roles shows a separate list.
        return "dickey" + RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
    }

    /// <summary>
    /// Appends '@' after every item, so ["a","b"] becomes "a@b@", and null or empty gives an empty
    /// string.
    /// </summary>
    public string GetListValue(List<string> list)
    {
        if (list == null || list.Count == 0)
        {
            return string.Empty;
        }
        var resultBld = new StringBuilder();

        foreach (var data in list)
        {
            resultBld.Append(data);
            resultBld.Append("@");
        }

        return resultBld.ToString();
    }

    public List<string> GetListFormValue(string valuedic)
    {
        // Empty pieces are dropped, so a trailing '@' or an empty input adds no entries; an item
        // that contains '@' would come back as several items.
        var strs = valuedic.Split('@');
        var result = new List<string>();

        foreach (var data in strs)
        {
            if (!string.IsNullOrEmpty(data))
            {
                result.Add(data);
            }
        }

        return result;
    }


    public void AddReceiptToLocal(string receiptValue)
    {
        var key = this.GetReceiptTableKey();
        var dicValue = PlayerPrefs.GetString(key, string.Empty);

        if (string.IsNullOrEmpty(dicValue))
        {
            // The first receipt is stored without a trailing '@'; GetListFormValue reads it the
            // same as the joined form.
            PlayerPrefs.SetString(key, receiptValue);

            Debug.Log(" AddReceiptToLocal dicValue " + receiptValue);
            PlayerPrefs.Save();
        }
        else
        {
            var recepit_list = this.GetListFormValue(dicValue);
            recepit_list.Add(receiptValue);
            var savedata = this.GetListValue(recepit_list);
            PlayerPrefs.SetString(key, savedata);

            Debug.Log(" AddReceiptToLocal dicValue " + savedata);
            PlayerPrefs.Save();
        }
    }

    public void RemoveReceiptToLocal(string receiptData)
    {
        var key = this.GetReceiptTableKey();
        var dicValue = PlayerPrefs.GetString(key, string.Empty);
        Debug.Log(" RemoveReceiptToLocal " + dicValue);
        if (string.IsNullOrEmpty(dicValue))
        {
            return;
        }

        var recepit_list = this.GetListFormValue(dicValue);
	    // Walks backwards so RemoveAt does not skip the item that shifts into the removed slot;
	    // every match is removed, duplicates included.
	    var i = recepit_list.Count-1;
	    while (i >=0)
	    {
            // The caller passes only the receipt data, the last field of a stored
            // "orderId#amount#receipt" entry, so entries are matched by suffix.
            if (recepit_list[i].EndsWith(receiptData))
            {
                recepit_list.RemoveAt(i);
            }

	        --i;
	    }

        var savedata = this.GetListValue(recepit_list);

        Debug.Log(" RemoveReceiptToLocal after " + savedata);
        PlayerPrefs.SetString(key, savedata);
        PlayerPrefs.Save();
    }

    public string GetReceiptFormLocal(int index = 0)
    {
		// A negative or out-of-range index gives null, as does an empty store.
		if(index < 0)
		{
			return null;
		}
        var key = this.GetReceiptTableKey();
        var dicValue = PlayerPrefs.GetString(key, string.Empty);
        Debug.Log(" GetReceiptFormLocal " + dicValue);
        if (string.IsNullOrEmpty(dicValue))
        {
            return null;
        }

        var recepit_list = this.GetListFormValue(dicValue);
        if (recepit_list.Count > index)
        {
            Debug.Log(" GetReceiptFormLocal after" + recepit_list[index]);
            return recepit_list[index];
        }
        else
        {
            return null;
        }
    }

	public int GetReceiptCount()
	{
        var key = this.GetReceiptTableKey();
        var dicValue = PlayerPrefs.GetString(key, string.Empty);
        Debug.Log(" GetReceiptFormLocal " + dicValue);
        if (string.IsNullOrEmpty(dicValue))
        {
            return 0;
        }

        var recepit_list = this.GetListFormValue(dicValue);
		return recepit_list.Count;
	}

}
