/*
 * Handles red packet messages by opening City panels with the reply as an argument. It also stores
 * the packet request time in SystemDataCenter and forwards level red packets to
 * OperationActivityDataCenter.
 */
using UnityEngine;

public class ChargefeeGCHandler
{
	public ChargefeeGCHandler()
	{
		       
     }

    public static void GC_Show_ChargeFee(GC_Show_ChargeFee_Msg msg)
    {
        UIPanelManagerLocal.instance.OpenPanel("City/UIRedPacketOpenPanel", msg);
    }


    public static void GC_Rob_ChargeFee(GC_Rob_ChargeFee_Msg msg)
    {
        UIPanelManagerLocal.instance.OpenPanel("City/UIRedPacketResultPanel", msg);

    }
    public static void GC_Click_Best_ChargeFee(GC_Click_Best_ChargeFee_Msg msg)
    {
        // Opens the result panel without the message, unlike the rob reply above.
        UIPanelManagerLocal.instance.OpenPanel("City/UIRedPacketResultPanel");

    }

    public static void GC_ChargeFee_Time(GC_ChargeFee_Time_Msg msg)
    {
        // Only the chargeFeeTime field is kept; the rest of the message is not read.
        SystemDataCenter.SetworldRedPacketRequestTime(msg.chargeFeeTime);
    }

    public static void GC_FeeRmb_Info(GC_FeeRmb_Info_Msg msg)
    {
        // The cash panel receives a CashRedPacketType value ahead of the message.
        UIPanelManagerLocal.instance.OpenPanel("City/UIRedPacketOpenPanel_cash", CashRedPacketType.chargeRedPacket, msg);
    }

    public static void GC_FeeLv_Info(GC_FeeLv_Info_Msg msg)
    {
        OperationActivityDataCenter.ShowLevelRedPacket(msg);
    }

}
