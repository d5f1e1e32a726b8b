/*
 * Handles recharge replies. First-recharge and double first-recharge data go to ChargeDataCenter,
 * and order status lists go to RechargeManager. A direct charge shows a success text and reports
 * success to RechargeManager. The charge info handler does nothing.
 */
using UnityEngine;

public class ChargeGCHandler
{
	public ChargeGCHandler()
	{
		       
     }

    public static void GC_Charge_Info(GC_Charge_Info_Msg msg)
    {
        //不用
    }

    public static void GC_Charge_First(GC_Charge_First_Msg msg)
    {
        ChargeDataCenter.ReceiveFirstRechargeInfo(msg);
    }

	public static void GC_Charge_First_Double(GC_Charge_First_Double_Msg msg)
	{
		ChargeDataCenter.ReceiveFirstRechargeDoubleInfo(msg);
	}
	
	public static void GC_Update_Charge_First_Double(GC_Update_Charge_First_Double_Msg msg)
	{
		ChargeDataCenter.UpdateFirstRechargeDoubleInfo(msg);
	}

    public static void GC_Check_Charge_Status(GC_Check_Charge_Status_Msg msg)
    {
        RechargeManager.GetInstance().UpdateOrderStatus(msg.chargeNoStateInfoList);
    }

    public static void GC_Charge_Direct(GC_Charge_Direct_Msg msg)
    {
        // The text is a fixed literal rather than a localization key, and it is shown whatever the
        // message contains.
        UIPopTipsManager.PopText("充值成功", true, "ffffff");
        RechargeManager.GetInstance().OnBuySuccess("success");
    }



}
