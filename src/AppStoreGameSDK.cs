/*
 * Singleton entry point for App Store charging. A purchase only registers a pending order with
 * AppStoreCallBackMessage, which later pairs it with the store result by product id.
 */
using System;
using System.Text;
using Type = System.Type;
using UnityEngine;

public class AppStoreGameSDK
{
    private static AppStoreGameSDK _instance;

    public static AppStoreGameSDK GetInstance()
    {
        if (_instance == null)
        {
            _instance = new AppStoreGameSDK();
        }
        return _instance;
    }

    public void SDKInitCharge()
    {
        Debug.Log("AppStoreGameSDK SDKInitCharge");
        var resultBld = new StringBuilder();
        // Joins, with a trailing '#', the appstoreType of each charge template whose platform
        // equals DownloadManager.AppId and whose type is not empty.
        foreach (var item in ChargeTemplateVODataCenter.instance.array)
        {
            if (item.platform == DownloadManager.AppId && !string.IsNullOrEmpty(item.appstoreType))
            {
                resultBld.Append(item.appstoreType);
                resultBld.Append("#");
            }
        }
    }


    public void SDKBuyProduct(string orderId, string amount, string productID)
    {
        // Needs the AppStoreCallBackMessage component to have run Awake; before that GetInstance
        // returns null.
        AppStoreCallBackMessage.GetInstance().AddOrder(orderId, amount, productID);
    }

}
