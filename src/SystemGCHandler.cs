/// <summary>
/// Handles system-level server messages: reward popups, server time, world broadcast results and
/// content, other players' gear, and the login key. Most handlers forward the message to
/// SystemDataCenter, OtherPlayerDataCenter or DynamicDataCenter. RequestKey sends CG_Key with
/// needWait true.
/// </summary>
public class SystemGCHandler
{
	public SystemGCHandler()
	{
	}

	public static void GC_Sys_Reward(GC_Sys_Reward_Msg msg)
	{
		// Rewards of type 3 never open the common reward panel, and no reward opens it while the
		// ornament pick panel is active.
		if (msg.type != 3)
		{
			UIPanelCtrlBase panel = UIPanelManagerLocal.instance.TryGetPanel("City/OrnamentPickPanel");
			if (panel != null && panel.isUIActive)
			{
				return;
			}
			UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", new object[]
			{
				msg.rewardList
			});
		}
	}

	public static void GC_System_Time(GC_System_Time_Msg msg)
	{
		SystemDataCenter.ServerTime(msg);
	}

	public static void GC_User_Unusual(GC_User_Unusual_Msg msg)
	{
	}

	public static void GC_Sys_Backstage(GC_Sys_Backstage_Msg msg)
	{
	}

	public static void GC_Sys_Exit(GC_Sys_Exit_Msg msg)
	{
	}

	public static void GC_Get_Equipment_Ornaments(GC_Get_Equipment_Ornaments_Msg msg)
	{
		OtherPlayerDataCenter.OnOthersEquipmentAndOrnamentsReceived(msg);
	}

	public static void GC_Send_WorldOut(GC_Send_WorldOut_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.UseHornSendResult, new object[]
		{
			msg
		});
	}

	public static void GC_WorldOut_Content(GC_WorldOut_Content_Msg msg)
	{
		SystemDataCenter.WorldOutContent(msg);
		DynamicDataCenter.ReceiveData(EmDataType.UseHornContent, new object[]
		{
			msg
		});
	}

	public static void GC_Modular_Switch(GC_Modular_Switch_Msg msg)
	{
	}

	public static void GC_Key(GC_Key_Msg msg)
	{
		// Key data must reach DataHelper before LoginAuthenSucc runs, so login continues only
		// after DataHelper is initialized.
		DataHelper.Init(msg.b1, msg.pq, msg.e, msg.d, msg.optionalData);
		LoginManager.GetInstance().LoginAuthenSucc();
	}

	public static void RequestKey()
	{
		SystemCGMessage.CG_Key(true);
	}
}
