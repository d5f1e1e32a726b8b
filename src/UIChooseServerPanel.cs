/*
 * Runs the server selection screen and the grid item controls used by it and by the login screen.
 * On open it clears the grids, shows the last login server and rebuilds the area list. All servers
 * are cut into areas of ten, and a separate area with ID -1 holding previously used servers is
 * placed first. Picking an area fills either the server grid or the previously-used grid. Picking
 * a server stores it with LoginManager and closes the panel. Grid items report clicks by
 * SendMessage to handler methods whose names are passed to SetCallBackFunction as strings, so
 * renaming a handler means changing that string too.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//登录和选择服务器界面内用到的一些控件
//主要是选服用到的，除了选服界面，登录界面，这个文件也用到了
#region UIChooseServerPanel

public class UIChooseServerPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Page size used to split the full server list into areas.
    /// </summary>
    public const int NUMBER_IN_ONE_PAGE = 10;

    public UILabel lblLastLoginServerNumber;
    public UILabel lblLastLoginServerName;

    public UISuperGrid gridServerDetail;
    public GameObject itemSeverDetailPrefab;
    public UISuperGrid gridEverLoginedServerDetail;
    public GameObject itemEverLoginedSeverPrefab;
    public UISuperGrid gridServerArea;
    public GameObject itemSeverAreaPrefab;

    List<GameServerArea> gmItemServerAreaData;

    //user selected
    GameServerVO         userSelectedServer;
    /// <summary>
    /// Only one item per grid shows as selected; these fields hold the item to deselect on the next
    /// pick.
    /// </summary>
    UIItemChooseServerDetail userSelectedServerItem;
    UIItemChooseEverLoginedServerDetail userSelectedEverLoginedServerItem;
    UIItemChooseServerArea      userSelectedAreaItem;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        InitUI();
        // Clearing the choice means closing without picking a server leaves LoginManager's
        // selection unchanged.
        userSelectedServer = null;
        //设置上次登陆服务器信息
        SetLastLoginInfo();
        RefreshServerAreaList();
    }

    private void InitUI()
    {
        //清空控件信息
        gridServerDetail.ClearObjList();
        gridServerArea.ClearObjList();
    }

    public void ChooseServerEnterGame()
    {
        if (userSelectedServer != null)
        {
            LoginManager.GetInstance().SetSelectedServer(userSelectedServer);
        }

        this.CloseClick();
    }

    protected override void _OnClose()
    {

    }

    public void SetLastLoginInfo()
    {
        // With no last login server, both labels are set to empty text.
        lblLastLoginServerNumber.text = LoginManager.lastLoginGameServer == null ? String.Empty : LoginManager.lastLoginGameServer.showServerID.ToString();
        lblLastLoginServerName.text = LoginManager.lastLoginGameServer == null ? String.Empty : LoginManager.lastLoginGameServer.serverName;
    }

    public void RefreshServerAreaList()
    {
        if (gmItemServerAreaData == null)
        {
            gmItemServerAreaData = new List<GameServerArea>();
        }
        else
        {
            // The area list is reused across refreshes, so it is cleared before rebuilding.
            gmItemServerAreaData.Clear();
        }
        
        //每十个分为一组，进行分组显示
        
        GameServerArea serverArea = null;
        if (LoginManager.gameServersDataAll != null)
        {
            int nAreaID = 0;
            // Example: with 23 servers the loop starts at 0, 10 and 20, giving area 0 with entries
            // 0–9, area 1 with 10–19 and area 2 with 20–22, since the inner bound is capped at the
            // list count.
            for (int index = 0; index < LoginManager.gameServersDataAll.Count; index += NUMBER_IN_ONE_PAGE)
            {
                serverArea = new GameServerArea(nAreaID);
                for (int num = index; num < (index + NUMBER_IN_ONE_PAGE > LoginManager.gameServersDataAll.Count ? LoginManager.gameServersDataAll.Count : index + NUMBER_IN_ONE_PAGE); num++)
                {
                    serverArea.gameServers.Add(LoginManager.gameServersDataAll[num]);
                }

                gmItemServerAreaData.Add(serverArea);
                nAreaID++;
            }
        }
        // A non-null list adds this area even when it is empty.
        if (LoginManager.everLoginedServerList != null)
        {
            serverArea = new GameServerArea(-1);
            for (int everLoginedCount = 0; everLoginedCount < LoginManager.everLoginedServerList.Count;everLoginedCount++ )
            {
                serverArea.gameServersEverLogined.Add(LoginManager.everLoginedServerList[everLoginedCount]);
            }
            // Inserting at index 0 makes this area the first one the grid shows, so it is the area
            // picked by default below.
            gmItemServerAreaData.Insert(0, serverArea);
        }
        
        gridServerArea.SetInfoList<GameServerArea>(gmItemServerAreaData, itemSeverAreaPrefab, false, false);
        gridServerArea.SetCallBackFunction(this.gameObject, "SelectedOneServerArea", true);
        // The first area is selected automatically so a server grid is filled as soon as the panel
        // opens.
        if (gridServerArea.itemObjList != null && gridServerArea.itemObjList.Count > 0)
        {
            SelectedOneServerArea(gridServerArea.itemObjList[0].GetComponent<UIItemChooseServerArea>());
        }

    }

    /// <summary>
    /// Called directly by RefreshServerAreaList and by grid items through SendMessage. The area ID
    /// decides which of the two server grids is visible and filled.
    /// </summary>
    private void SelectedOneServerArea(UIItemChooseServerArea serverArea)
    {
        if (userSelectedAreaItem != null)
        {
            userSelectedAreaItem.SetSelectedState(false);
        }

        userSelectedAreaItem = serverArea;
        userSelectedAreaItem.SetSelectedState(true);

        if (userSelectedAreaItem.areaData.areaID != -1)
        {
            gridEverLoginedServerDetail.gameObject.SetActive(false);
            gridServerDetail.gameObject.SetActive(true);
            gridServerDetail.SetInfoList<GameServerVO>(serverArea.areaData.gameServers, itemSeverDetailPrefab, false, false);
            gridServerDetail.SetCallBackFunction(this.gameObject, "SelectedOneServerDetail", true);
        }
        else
        {
            gridEverLoginedServerDetail.gameObject.SetActive(true);
            gridServerDetail.gameObject.SetActive(false);
            gridEverLoginedServerDetail.SetInfoList<GameServerEverLogedVO>(serverArea.areaData.gameServersEverLogined, itemEverLoginedSeverPrefab, false, false);
            gridEverLoginedServerDetail.SetCallBackFunction(this.gameObject, "SelectedOneEverLoginedServerDetail", true);
        }
    }

    private void SelectedOneServerDetail(UIItemChooseServerDetail serverDetail)
    {
        if (userSelectedServerItem != null)
        {
            userSelectedServerItem.SetSelectedState(false);
        }
        // Storing the server and entering right away means one click both selects and closes the
        // panel.
        userSelectedServer = serverDetail.serverIfo;
        userSelectedServerItem = serverDetail;
        userSelectedServerItem.SetSelectedState(true);
        ChooseServerEnterGame();
    }

    private void SelectedOneEverLoginedServerDetail(UIItemChooseEverLoginedServerDetail serverDetail)
    {
        if (userSelectedEverLoginedServerItem != null)
        {
            userSelectedEverLoginedServerItem.SetSelectedState(false);
        }
        // The previously-used entry wraps a server record, and that inner record is what gets
        // passed on to LoginManager.
        userSelectedServer = serverDetail.serverIfo.serverVOInfo;
        userSelectedEverLoginedServerItem = serverDetail;
        userSelectedEverLoginedServerItem.SetSelectedState(true);
        ChooseServerEnterGame();
    }

    private void OnClick()
    {
        this.CloseClick();
    }
}
#endregion

#region UIItemChooseEverLoginedServerDetail

public class UIItemChooseEverLoginedServerDetail : UISuperGridItemCtrl
{
    /// <summary>
    /// Row for a server the user logged into before, showing server number, name, role name, level
    /// and head icon.
    /// </summary>
    public GameServerEverLogedVO serverIfo;
    public UILabel lblServerNumber;
    public UILabel lblServerName;
    public UILabel lblRoleName;
    public UILabel lblRoleLev;
    public UIImageCtrl headIcon;
    public UISprite serverStatus;
    public UISprite serverTag;
    UISuperGridItemInfo gridData;

    public override void SetSelectedState(bool selected)
    {
        base.SetSelectedState(selected);
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;

        serverIfo = (GameServerEverLogedVO)data.mDataBase;
        // The tag and status values index LoginManager's sprite name tables, so they must fall
        // inside those tables.
        SetGameServerTag(serverIfo.serverVOInfo.serverState);
        SetGameServerStatus(serverIfo.serverVOInfo.serverWorking);
        lblServerNumber.text = "S" + serverIfo.serverVOInfo.showServerID.ToString();
        lblServerName.text = serverIfo.serverVOInfo.serverName;
        lblRoleLev.text = serverIfo.level.ToString();
        lblRoleName.text = serverIfo.name;
        headIcon.SetImage(serverIfo.headIcon);
        SetSelectedState(gridData.bSelectedState);

    }

    public void SetGameServerStatus(int status)
    {
        if (serverStatus != null)
        {
            serverStatus.spriteName = LoginManager.imageStatus[status];
        }
    }

    public void SetGameServerTag(int tag)
    {
        if (serverTag != null)
        {
            // Tag 0 or below hides the tag sprite, and then the table is not read.
            serverTag.gameObject.SetActive(tag > 0);
            if(tag > 0)
                serverTag.spriteName = LoginManager.imageTag[tag];
        }
    }

    public override void OnClick()
    {
        if (handleObject != null && clickFunctionName != null)
        {
            // DontRequireReceiver means a missing handler method is ignored with no error.
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
#endregion

#region UIItemChooseServerArea

public class UIItemChooseServerArea : UISuperGridItemCtrl
{

    public UILabel lblArea;
    public GameServerArea areaData;
    public GameObject     selectedBg;
    UISuperGridItemInfo gridData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;

        // The ID -1 area gets a fixed localized title; other areas show a server number range.
        areaData = (GameServerArea)data.mDataBase;
        if (areaData.areaID == -1)
        {
            lblArea.text = StormLocalization.Get("Login_My_Logind_Servers");
        }
        else if (areaData.gameServers.Count == 1)
        {
            lblArea.text = "S" + areaData.gameServers[areaData.gameServers.Count - 1].showServerID.ToString();
        }
        else
        {
            // Example: for an area whose first entry has show ID 1 and last has show ID 10, the
            // label reads "S10~S1", since the last entry is printed first.
            lblArea.text = "S" + areaData.gameServers[areaData.gameServers.Count - 1].showServerID.ToString() + "~S" + areaData.gameServers[0].showServerID.ToString();
        }
        SetSelectedState(gridData.bSelectedState);
    }

    public override void SetSelectedState(bool selected)
    {
        // Besides the base selection state, this item toggles its own highlight object.
        selectedBg.SetActive(selected);
        base.SetSelectedState(selected);
    }

    public override void OnClick()
    {
        if (handleObject != null && clickFunctionName != null)
        {
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
#endregion


#region UIItemChooseServerDetail

/// <summary>
/// Row for one server in a normal area, showing name, status sprite and tag sprite.
/// </summary>
public class UIItemChooseServerDetail : UISuperGridItemCtrl
{
    public GameServerVO serverIfo;
    public UILabel lblServerName;
    public UISprite serverStatus;
    public UISprite serverTag;
    UISuperGridItemInfo gridData;

    public override void SetSelectedState(bool selected)
    {
        base.SetSelectedState(selected);
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;

        serverIfo = (GameServerVO)data.mDataBase;
        SetGameServerTag(serverIfo.serverState);
        SetGameServerStatus(serverIfo.serverWorking);
        lblServerName.text = serverIfo.serverName;
        SetSelectedState(gridData.bSelectedState);

    }

    public void SetGameServerStatus(int status)
    {
        if (serverStatus != null)
        {
            serverStatus.spriteName =LoginManager.imageStatus[status];
        }
    }

    public void SetGameServerTag(int tag)
    {
        if (serverTag != null)
        {
            serverTag.gameObject.SetActive( tag > 0);
            if(tag > 0)
            serverTag.spriteName = LoginManager.imageTag[tag];
        }
    }

    public override void OnClick()
    {
        if (handleObject != null && clickFunctionName != null)
        {
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
#endregion
