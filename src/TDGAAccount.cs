/*
 * Static and instance entry points for analytics reporting: account details, item purchase and
 * use, missions, virtual currency, and session start, end and custom events. Each method first
 * checks that the app is not running in the macOS or Windows Unity editor. In the code shown, each
 * such branch contains no statements, so the only observable results are SetAccount's new object
 * and GetDeviceId's null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FengBao_NDK;

public class TDGAAccount
{
    /// <summary>
    /// Returns a new TDGAAccount on every call, in the editor and on devices alike; accountId is
    /// not stored on it.
    /// </summary>
    public static TDGAAccount SetAccount(String accountId)
    {
        TDGAAccount account = new TDGAAccount();
        // The same editor test opens every method here; both OSXEditor and WindowsEditor must be
        // excluded for the branch to run.
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
        {
        }


        return account;
    }

    /// <summary>
    /// The setters below take their value and keep no state on the account object.
    /// </summary>
    public void SetAccountName(String accountName)
    {
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
        {
        }
    }

    public void SetAccountType(AccountType type)
    {
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
        {
        }
    }

    public void SetLevel(int level)
    {
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
        {
        }
    }

    public void SetAge(int age)
    {
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
        {
        }
    }

    public void SetGender(Gender type)
    {
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
        {
        }
    }

    public void SetGameServer(String gameServer)
    {
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
        {
        }
    }
}


    /// <summary>
    /// Item events are static, so no account instance is needed to report them.
    /// </summary>
    public class TDGAItem
    {
        public static void  OnPurchase(String item, int itemNumber, double priceInVirtualCurrency)
        {
            if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
            {
            }
        }
        public static void OnUse(String item, int itemNumber)
        {
            if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
            {
            }
        }
    }


    /// <summary>
    /// A mission is identified only by the string passed; OnBegin, OnCompleted and OnFailed share
    /// no state between calls.
    /// </summary>
    public class TDGAMission
    {
        public static void OnBegin(String missionId)
        {
            if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
            {
            }

        }

        public static void OnCompleted(String missionId)
        {
            if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
            {
            }
        }

        /// <summary>
        /// failedCause is accepted alongside missionId and is not checked or stored.
        /// </summary>
        public static void OnFailed(String missionId, String failedCause)
        {
            if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
            {
            }
        }
    }


    /// <summary>
    /// Currency events are static; OnChargeRequest and OnChargeSuccess relate to each other only
    /// through the orderId that callers pass.
    /// </summary>
    public class TDGAVirtualCurrency
    {
        public static void OnChargeRequest(String orderId, String iapId, double currencyAmount, String currencyType, double virtualCurrencyAmount, String paymentType)
        {
            if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
            {
            }
        }

        public static void OnChargeSuccess(String orderId)
        {
            if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
            {
            }
        }
        public static void OnReward(double virtualCurrencyAmount, String reason)
        {
            if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
            {
            }
        }
    }


    public class TalkingDataGA
    {
        public static String GetDeviceId()
        {
            // Never assigned afterwards, so GetDeviceId returns null on every platform; callers
            // must handle null.
            String deviceId = null;

            if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
            {
            }

            return deviceId;
        }

        /// <summary>
        /// appID and channelId are accepted per call; nothing here keeps them for later events.
        /// </summary>
        public static void OnStart(String appID, String channelId)
        {
            if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
            {
            }
        }

        public static void OnEnd()
        {
            if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
            {
            }
        }

        public static void OnKill()
        {
            if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
            {
            }
        }

        public static void OnEvent(String actionId, Dictionary<String, System.Object> parameters)
        {
            if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
            {
                // Counts from 1 to 10 inclusive pass this test; null, empty or larger dictionaries
                // are filtered out before the inner block.
                if (parameters != null && parameters.Count > 0 && parameters.Count <= 10)
                {
                }
            }
        }

        /// <summary>
        /// Takes no arguments and, like the others, is guarded by the editor check.
        /// </summary>
        public static void SetVerboseLogDisabled()
        {
            if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
            {
            }
        }
    }
