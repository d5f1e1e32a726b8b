/*
 * Connects task data with the task panel and turns tasks into navigation. A single lazily created
 * instance registers UpdateAllTask for the all-tasks data type in RequestTaskData. RemoveTaskData
 * unregisters that callback and drops the cached panel. Each delivery of task data refreshes the
 * panel's list, but only while the panel exists and is active. GoTrace maps a task's goto template
 * to a panel opening or a scene start. GetTaskAwardList builds reward entries from a template's
 * three reward slots.
 */
using System.Collections.Generic;
using UnityEngine;
using FengBao_StaticData;

public class TaskLogic
{
    private static TaskLogic _instance;
    private TaskLogic() { }

    /// <summary>
    /// The panel reference is static, so every caller shares it. RemoveTaskData resets it to null.
    /// </summary>
    public static UITaskPanel taskPanel = null;
    private UITaskPanel GetPanel()
    {
        if (null == taskPanel)
        {
            // The panel is fetched only when the cache is empty. If the lookup returns null, the
            // next call tries again.
            taskPanel = UIPanelManagerLocal.instance.GetPanelCtrl<UITaskPanel>("City/TaskPanel");
        }
        return taskPanel;
    }

    /// <summary>
    ///请求任务列表
    /// </summary>
    public void RequestTaskData()
    {
        DynamicDataCenter.RequestData(EmDataType.PLAYER_ALL_TASK, UpdateAllTask, true);
    }

    /// <summary>
    /// 移除任务的注册
    /// </summary>
    public void RemoveTaskData()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_ALL_TASK, UpdateAllTask);
        // Clearing the cache makes the next GetPanel call look the panel up again instead of
        // reusing an old reference.
        taskPanel = null;
    }

    /// <summary>
    /// This callback goes through the static _instance. The constructor is private, so GetInstance
    /// creates the only object that can register this method.
    /// </summary>
    public void UpdateAllTask(params object[] objs)
    {
        TDDebug.LogTask("ReceiveTaskInfo");

        //换线后再次收到这个数据 只要界面活着就显示 
        if (null != _instance.GetPanel() && _instance.GetPanel().isUIActive)
        {
            // The callback's arguments are ignored. The full list is always read from
            // TaskDataCenter.
            _instance.GetPanel().ShowTaskList(TaskDataCenter.GetAllTaskList());
        }
    }

    public static TaskLogic GetInstance()
    {
        if (_instance == null)
            _instance = new TaskLogic();
        return _instance;
    }


    /// <summary>
    /// 点击追踪
    /// </summary>
    public void GoTrace(UITaskInfoData taskData)
    {
        if (null == taskData) { return; }

        // The task needs both server data and template data. If either is missing, tracing does
        // nothing.
        if (taskData.serverData != null && taskData.templetaData != null)
        {
            int _goToID = taskData.templetaData.gotoID;

            GotoTemplateVO temp = StaticDataCenter.GetGoToTemplateVO(_goToID);

            if (temp != null)
            {
                // InterfaceID is read as "panel" or "panel,param". For example, "X,3" gives panel
                // X with param 3, and a plain "X" leaves param at -1. If the second part does not
                // parse, TryParse sets param to 0, which is then treated as a real parameter.
                string[] ss = temp.InterfaceID.Split(',');
                string _panelID = ss[0];

                int _param = -1;

                if (ss.Length > 1)
                {
                    int.TryParse(ss[1], out _param);
                }

                #region 判断用什么界面
                //判断副本界面
                if ("City/UIFbLevelPanel" == _panelID)
                {
                    // Only conditions 1 and 2 are handled here. A level-panel task with any other
                    // condition falls through to the generic opening code below.
                    if (taskData.templetaData.conditions == 1 || taskData.templetaData.conditions == 2)
                    {
                        BattleNormalSetVO battleInfo = StaticDataCenter.GetBattleNormalTemplate(taskData.templetaData.value);
                        if (battleInfo != null)
                        {
                            if (EnumCollection.IsElite(battleInfo)) //精英
                            {
                                // An elite stage opens only when the elite function is unlocked.
                                // Otherwise the method returns without opening anything.
                                if (RoleDataCenter.CheckFunctionOpenStateAndShowInfo(EmFunctionID.JingYingFuBen))
                                    UIPanelManagerLocal.instance.OpenPanel("City/UIFbLevelPanel", new object[]{ battleInfo.waveID, battleInfo.waveID, true});
                                else 
                                    return;
                            }
                            else
                            {
                                UIPanelManagerLocal.instance.OpenPanel("City/UIFbLevelPanel", new object[] { battleInfo.waveID, battleInfo.waveID, true});
                            }
                        }
                        else
                        {
                            // If no battle template is found for the task's value, the level panel
                            // opens without arguments.
                            UIPanelManagerLocal.instance.OpenPanel("City/UIFbLevelPanel");
                        }
                        return;

                    }
                } //无限尖塔
                else if ("City/InfiniteTowerPanel" == _panelID)
                {
                    Main.StartTowerScene();
                    return;
                }
                else if ("City/ArenaPanel" == _panelID)
                {
                    //竞技场
                    Main.StartArenaScene();
                    return;
                }
                else if ("City/OrnamentPickPanel" == _panelID)
                {
                    Main.StartOrnamentScene(false, false);
                    return;
                }

                #endregion

                // 军团界面
                if (UIPanelManagerBase.IsClubPanel(_panelID))
                {
                    // Inside a club, the club panel opens and the material origin panel is closed.
                    // Outside a club, the club id is requested instead, but only if the Club
                    // function is unlocked.
                    if (Main.IsInClub())
                    {
                        if (UIPanelManagerBase.IsClubPanelFunctionOpen(_panelID, true))
                        {
                            UIPanelManagerLocal.instance.OpenPanel(_panelID, _param);
                            UIPanelManagerLocal.instance.ClosePanel("City/MaterialOriginPanel", false);
                        }
                    }
                    else
                    {
                        if (RoleDataCenter.CheckFunctionOpenStateAndShowInfo(EmFunctionID.Club))
                        {
                            ClubCGMessage.CG_Get_Club_Id(true);
                        }
                    }
                    return;
                }

                // When a parameter is present, it is passed twice to OpenPanel.
                if (_param != -1)
                {
                    UIPanelManagerLocal.instance.OpenPanel(_panelID, _param, _param);
                }
                else
                {
                    //其他
                    UIPanelManagerLocal.instance.OpenPanel(_panelID);
                }
            }
        }
    }

    /// <summary>
    /// 返回奖励列表
    /// </summary>
    public static List<RewardData> GetTaskAwardList(TaskTemplateVO tempData)
    {
        // The result is an empty list when no reward slot has a positive type.
        List<RewardData> _rewardList = new List<RewardData>();

        #region 初始化奖励
        // A slot is included only when its type is above zero. Entries keep slot order 1, 2, 3,
        // and their ids and counts are copied unchanged.
        if (tempData.rewardType1 > 0)
        {
            RewardData _data = new RewardData();
            _data.rewardKind = tempData.rewardType1;
            _data.rewardId = tempData.rewardID1;
            _data.rewardCount = tempData.reward1;

            _rewardList.Add(_data);
        }

        if (tempData.rewardType2 > 0)
        {
            RewardData _data = new RewardData();
            _data.rewardKind = tempData.rewardType2;
            _data.rewardId = tempData.rewardID2;
            _data.rewardCount = tempData.reward2;

            _rewardList.Add(_data);
        }

        if (tempData.rewardType3 > 0)
        {
            RewardData _data = new RewardData();
            _data.rewardKind = tempData.rewardType3;
            _data.rewardId = tempData.rewardID3;
            _data.rewardCount = tempData.reward3;

            _rewardList.Add(_data);
        }
        #endregion

        return _rewardList;
    }
}
