/// <summary>
/// Handles ornament replies. Chip and bag data go to OrnamentDataCenter, and updates rerun the
/// red-point checks. Strengthen, refine and compose replies update the strengthen panel, play a
/// sound and hide the force-input panel. The grab flow is routed by UIOrnamentPickSuiPianPanel's
/// static autoStep, which decides whether role lists and results go to the automatic flow or to the
/// manual pick panel. Grab results are further split by status code into result panels or a stored
/// PVP result.
/// </summary>
public class OrnamentGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-服务器返回玩家饰品碎片数据
    /// </summary>
    public static void GC_Get_OrnamentsChipInfo_List(GC_Get_OrnamentsChipInfo_List_Msg msg)
    {
        OrnamentDataCenter.SetOrnamentChipsData(msg);
    }

    /// <summary>
    /// 游戏GC事件-服务器返回背包内的玩家饰品数据
    /// </summary>
    public static void GC_Get_OrnamentsInfo_List(GC_Get_OrnamentsInfo_List_Msg msg)
    {
        OrnamentDataCenter.SetOrnamentInBag(msg);
    }

    /// <summary>
    /// 游戏GC事件-返还玩家饰品碎片数据更新
    /// </summary>
    public static void GC_UpDate_OrnamentsChipInfo_List(GC_UpDate_OrnamentsChipInfo_List_Msg msg)
    {
        OrnamentDataCenter.UpdateOrnamentChipsData(msg);
        // Chip changes can change what can be composed, so the compose red point is rechecked
        // after the update.
        RedPointManager.GetInstance().OrnementCanComposite();
    }

    /// <summary>
    /// 游戏GC事件-返还玩家背包内的饰品数据更新
    /// </summary>
    public static void GC_UpDate_OrnamentsInfo_List(GC_UpDate_OrnamentsInfo_List_Msg msg)
    {
        OrnamentDataCenter.UpdateOrnamentInBag(msg);
        RedPointManager.GetInstance().OrnementCanComposite();
        // A bag update also reruns the hero strong-equipment check, alongside the compose check.
        RedPointManager.GetInstance().HeroHasStrongEquip();  
    }

    /// <summary>
    /// 游戏GC事件-装备饰品成功
    /// </summary>
    public static void GC_Dress_Ornaments(GC_Dress_Ornaments_Msg msg)
    {
    }

    /// <summary>
    /// 游戏GC事件-卸下饰品成功
    /// </summary>
    public static void GC_Unsnatch_Ornaments(GC_Unsnatch_Ornaments_Msg msg)
    {
    }

    /// <summary>
    /// 游戏GC事件-强化饰品成功
    /// </summary>
    public static void GC_Streng_Ornaments(GC_Streng_Ornaments_Msg msg)
    {
        // The null check skips the panel update when no controller is returned.
        var ctrl = UIPanelManagerLocal.instance.GetPanelCtrl<OrnamentStrengthAndRefiningPanel>("City/OrnamentStrengthAndRefiningPanel");
        if (ctrl != null)
        {
            ctrl.strengthPanel.StrengthSuccess();
        }
        // The force-input panel is hidden after the panel update, and whether or not the
        // controller was found.
        ForceInputCtrl.ShowForceInputPanel(false);
    }

    /// <summary>
    /// 游戏GC事件-饰品精炼返回
    /// </summary>
    public static void GC_Refine_Ornaments(GC_Refine_Ornaments_Msg msg)
    {
        // Refine replies only play a sound; no data is updated here.
        AudioMgr.PlaySound(200007);
    }

    /// <summary>
    /// 游戏GC事件-装备饰品成功
    /// </summary>
    public static void GC_Compose_Ornaments(GC_Compose_Ornaments_Msg msg)
    {
        AudioMgr.PlaySound(200008);
        // As with strengthen, the force-input panel is hidden once the reply arrives.
        ForceInputCtrl.ShowForceInputPanel(false);
    }

    /// <summary>
    /// An autoStep of 2 sends the role list to the automatic flow. Any other step updates the
    /// manual pick panel's grid, if that panel's controller exists.
    /// </summary>
    public static void GC_Grab_RoleInfoList(GC_Grab_RoleInfoList_Msg msg)
    {
        if (UIOrnamentPickSuiPianPanel.autoStep == 2)
        {
            UIOrnamentPickSuiPianPanel.SetAutoGrabRoleInfoList(msg);
        }
        else
        {
            var ctrl = UIPanelManagerLocal.instance.GetPanelCtrl<UIOrnamentPickPanel>("City/OrnamentPickPanel");
            if (ctrl != null)
            {
                ctrl.pickChoosePlayerPanel.UpdateGridUI(msg);
            }
        }
    }
    
    /// <summary>
    /// Dispatches by status. 11 goes to the automatic flow or the result panel; 14 or 15 closes the
    /// global reward panel and opens the result panel; 3 opens the five-times result panel. Any
    /// other status is stored in PvpDataCenter, and 12 or 13 also shows the result in the pick
    /// panel.
    /// </summary>
    public static void GC_Grab_Result(GC_Grab_Result_Msg msg)
    {
        if(msg.status == 11)
        {
            // With status 11 and autoStep 3, the automatic flow takes the result and no panel
            // opens.
            if(UIOrnamentPickSuiPianPanel.autoStep == 3)
            {
                UIOrnamentPickSuiPianPanel.SetAutoGrabResult(msg);
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("City/OrnamentQiangDuoResultpanel", msg);      
            }    
        }
        else if(msg.status == 15 || msg.status == 14)
        {
            // An active global common reward panel is closed first, so it and the result panel are
            // not shown at once.
            if(UIPanelManagerGlobal.instance.GetPanel("Global/CommonRewardPanel").isUIActive)
            {
                UIPanelManagerGlobal.instance.ClosePanel("Global/CommonRewardPanel");
            }
            // false is passed as a third argument here, unlike the status-11 path.
            UIPanelManagerLocal.instance.OpenPanel("City/OrnamentQiangDuoResultpanel", msg, false);
        }
        else if(msg.status == 3)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/ArenaChallenge5TimesResultpanel", msg, false);
        }
        else
        {
            // The result is stored before the skip check, so it is kept even when playback is
            // skipped.
            PvpDataCenter.pvpBattleResult = msg;
            // In the tower with pvpSkipPlay on, this returns before any pick panel update.
            // Example: status 12 in the tower with skip on is only stored; outside the tower it
            // also reaches the pick panel.
            if (Main.IsInTower() && Main.pvpSkipPlay)
                return;

            if(msg.status == 13 || msg.status == 12)
            {
                // The as cast gives null when the panel is missing or is not a
                // UIOrnamentPickPanel, and the check below skips it.
                var ctrl = UIPanelManagerLocal.instance.TryGetPanel("City/OrnamentPickPanel") as UIOrnamentPickPanel;
                if(ctrl != null)
                {
                    ctrl.pickChoosePlayerPanel.ShowQiangDuoResult(msg);
                }
            }          
        }
    }

    #endregion
}
