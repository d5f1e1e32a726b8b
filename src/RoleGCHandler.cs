/// <summary>
/// Receives decoded role messages and pushes their contents into RoleDataCenter and related data
/// centers and panels. Each static method handles one server message. Several follow the update
/// with a dependent step, such as requesting setup info once role info is set, or refreshing shop
/// data after a base update.
/// </summary>
public class RoleGCHandler
{
	public RoleGCHandler()
	{
	}

	public static void GC_Aync_Request(GC_Aync_Request_Msg msg)
	{
		// The reply is handed to NetService.RemoveRequestBeanFromList, and nothing else is
		// updated.
		NetService.RemoveRequestBeanFromList(msg);
	}

	public static void GC_Loading_Role(GC_Loading_Role_Msg msg)
	{
		RoleDataCenter.SetRoleInfo(msg);
		SetUpInfoManager.GetInstance().RequestSetupInfo();
	}

	public static void GC_Update_Role(GC_Update_Role_Msg msg)
	{
		RoleDataCenter.UpdataRoleBaseMsg(msg);
		// All shop data is refreshed on every base role update, not only when a shop-related field
		// changes.
		ShopDataCenter.RefreshAllShopData();
	}

	public static void GC_Update_RoleRes(GC_Update_RoleRes_Msg msg)
	{
		RoleDataCenter.UpdataRoleResourceMsg(msg);
	}

	public static void GC_Update_RoleWar(GC_Update_RoleWar_Msg msg)
	{
		RoleDataCenter.UpdataRoleBattleMsg(msg);
	}

	public static void GC_Enter_Game(GC_Enter_Game_Msg msg)
	{
		Main.EnterGame();

		// The special price shop listing is fetched with needWait false, and only if that function
		// is opened for the role.
		if (RoleDataCenter.IsFunctionOpened(EmFuncType.SPECIAL_PRICE_SHOP)){
			SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(SpecialPriceShopGCHandler.NormalSpecialShop, false);
		}

		RoleDataCenter.setGameInfo(2);
		BeginnersGuideLogic.IsGuideResetToBeginOnRelogin();
		Main.CheckLoginOutOnTimeFive();
	}

	public static void GC_ReFreshname(GC_ReFreshname_Msg msg)
	{
		UIRenamePanel uIRenamePanel = UIPanelManagerGlobal.instance.GetPanelSimply("Global/RenamePanel") as UIRenamePanel;
		// An already active rename panel just receives the new name; otherwise the panel is opened
		// with the name as its argument.
		if (uIRenamePanel != null && uIRenamePanel.isUIActive)
		{
			uIRenamePanel.SetName(msg.name);
		}
		else
		{
			UIPanelManagerGlobal.instance.OpenPanel("Global/RenamePanel", new object[]
		    {
			    msg.name
			});
		}
	}

	public static void GC_Rename(GC_Rename_Msg msg)
	{
		UIRenamePanel uIRenamePanel = UIPanelManagerGlobal.instance.GetPanelSimply("Global/RenamePanel") as UIRenamePanel;
		if (uIRenamePanel != null)
		{
			uIRenamePanel.RenameOK(msg.name);
		}
	}

	public static void GC_Role_Bind(GC_Role_Bind_Msg msg)
	{
		RoleDataCenter.OnBindAccountOK();

		UIPanelCtrlBase panel = UIPanelManagerLocal.instance.TryGetPanel("Login/BindAccountRegistpanel");
		if (panel != null && panel.isUIActive)
		{
			panel.CloseClick();
		}
	}

	public static void GC_Role_PveHero(GC_Role_PveHero_Msg msg)
	{
		RoleDataCenter.RefreshRolePveHero(msg);
	}

	public static void GC_Role_PvpHero(GC_Role_PvpHero_Msg msg)
	{
		RoleDataCenter.RefreshRolePvpHero(msg);
	}

	public static void GC_Change_HeadIcon(GC_Change_HeadIcon_Msg msg)
	{
	}

    public static void GC_FirstLogin(GC_FirstLogin_Msg msg){
        RoleDataCenter.setGameInfo(1);
        // This reads the role key from RoleDataCenter.roleInfoData, so it depends on role info
        // having been set.
        TalkingDataCpa.CreateRole(RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString());
        ReyunUtil.CreateRole();
    }

	public static void GC_Get_AdvFigure(GC_Get_AdvFigure_Msg msg)
	{
		ActivitydataCenter.CurremtAdvFigureList = msg.advFigureList;
		DynamicDataCenter.ReceiveData(EmDataType.Get_AdvFigure, new object[]
		{
			msg
		});
	}
}
