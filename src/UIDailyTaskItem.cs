/*
 * Grid cell that draws one daily task. It shows the icon, description, count/target progress,
 * points, experience multiplied by the player's level (playerExp 10 at level 20 shows 200), one or
 * two rewards, and a prompt when the linked function is still locked. The buttons follow the same
 * rule as GetTaskStatus. The go-to handler opens a panel or starts a scene described by the
 * template's travel string. The claim handler sends the reward request and records the claimed
 * task in DailyTaskDatacenter.curRewardTask.
 */
using System;
using UnityEngine;
using FengBao_StaticData;

public class UIDailyTaskItem : UISuperGridItemCtrl
{
    /// <summary>
    /// 任务数据
    /// </summary>
    public DailyTaskData taskData;

    /// <summary>
    /// 任务图标
    /// </summary>
    public UIImageCtrl icon;

    /// <summary>
    /// 任务描述
    /// </summary>
    public UILabel descLabel;

    /// <summary>
    /// 进度显示
    /// </summary>
    public UILabel progressLabel;

    /// <summary>
    /// 奖励1
    /// </summary>
    public AwardCtrl award1;

    /// <summary>
    /// 奖励2
    /// </summary>
    public AwardCtrl award2;

    /// <summary>
    /// 显示的战力
    /// </summary>
    public UILabel integralLabel;

    /// <summary>
    /// 显示的角色经验
    /// </summary>
    public UILabel playerExpLabel;

    /// <summary>
    /// 玩家经验图片
    /// </summary>
    public UIImageCtrl playerExpImage;

    /// <summary>
    /// 战力点图标
    /// </summary>
    public UIImageCtrl integralImage;

    /// <summary>
    /// 前往按钮（任务未完成时显示）
    /// </summary>
    public GameObject goBtn;

    /// <summary>
    /// 领取按钮（任务完成未领取时显示）
    /// </summary>
    public GameObject deliverBtn;
    
    /// <summary>
    /// 已领取按钮（任务完成已领取时显示）
    /// </summary>
    public GameObject gainedBtn;


    /// <summary>
    /// 功能开启提示物体
    /// </summary>
    public UILabel funcGOPrompt;

    /// <summary>
    /// 设置任务数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetInfo(UISuperGridItemInfo data)
    {
        // An explicit cast, so a data object of another type throws here. A null task or template
        // returns early and leaves the widgets showing the previous task.
        taskData = (DailyTaskData)data.mDataBase;

        if (taskData == null||taskData.tmpl==null)
        {
            return;
        }

        //设置图标
        icon.SetImage(taskData.tmpl.icon);

        //设置描述文字
        descLabel.text = StormLocalization.Get(taskData.tmpl.descId);

        //设置进度
        progressLabel.text = string.Format("{0}/{1}", taskData.taskDailyData.count, taskData.tmpl.times);

        //根据任务完成情况，显示按钮
        if (taskData.taskDailyData.isgain == 0)
        {
            // isgain 0 with count below times shows only the go button. Reaching times shows only
            // the claim button. A nonzero isgain shows only the claimed marker.
            gainedBtn.SetActive(false);
            if (taskData.taskDailyData.count < taskData.tmpl.times)
            {
                goBtn.SetActive(true);
                deliverBtn.SetActive(false);
            }
            else
            {
                goBtn.SetActive(false);
                deliverBtn.SetActive(true);
            }
        }
        else
        {
            gainedBtn.SetActive(true);
            goBtn.SetActive(false);
            deliverBtn.SetActive(false);
        }

        //战力值固定ID 9000510
        integralLabel.text = taskData.tmpl.points.ToString();
        integralImage.SetImage(9000510);

        //人物经验ID 9000505
        playerExpImage.SetImage(9000505);

        //玩家等级的相应经验
        playerExpLabel.text = (taskData.tmpl.playerExp * RoleDataCenter.roleInfoData.roleInfoBean.lv).ToString();


        //生成两个奖励
        RewardData data1 = new RewardData();

        // The first reward is filled from the template every time. Only the second one is
        // optional.
        data1.rewardKind = taskData.tmpl.rewardType1;
        data1.rewardId = taskData.tmpl.rewardID1;
        data1.rewardCount = taskData.tmpl.rewardNum1;

        award1.SetRewardData(data1, true);


        // A rewardType2 of 0 means there is no second reward. The parent of award2 is hidden, not
        // award2 itself, so the whole slot disappears.
        if (taskData.tmpl.rewardType2 == 0)
        {
            award2.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            award2.transform.parent.gameObject.SetActive(true);

            RewardData data2 = new RewardData();

            data2.rewardKind = taskData.tmpl.rewardType2;
            data2.rewardId = taskData.tmpl.rewardID2;
            data2.rewardCount = taskData.tmpl.rewardNum2;

            award2.SetRewardData(data2, true);
        }
    

        //检查是否打开功能，没有就显示提示
        if (RoleDataCenter.IsFunctionOpened(taskData.tmpl.travelID) == true)
        {
            funcGOPrompt.gameObject.SetActive(false);
        }
        else
        {
            funcGOPrompt.gameObject.SetActive(true);

            // The locked function's own template supplies the prompt text.
            NewFunctionTemplateVO funcTemp = NewFunctionTemplateVODataCenter.GetTemplateVO(taskData.tmpl.travelID, true);

            funcGOPrompt.text = StormLocalization.Get(funcTemp.clickTips);
        }
    }

    /// <summary>
    /// 前往回调
    /// </summary>
    public void OnGotoClick()
    {
        //开启，则跳转到相应模块
       if(RoleDataCenter.IsFunctionOpened(taskData.tmpl.travelID) == true)
       {
           // A changesence of 0 opens a panel in the current scene. Any other value starts a scene
           // chosen by an exact match on the whole travel string, and a travel string that matches
           // none of the three names does nothing.
           if (taskData.tmpl.changesence == 0)
           {
               //解析 travel 用于传递 界面打开的参数,travel可能是1参或者2参
               string[] EquipAbouts = taskData.tmpl.travel.Split(new char[] { ',' });

               //只传递面板
               string panelName = EquipAbouts[0];
               // Stays -1 when travel holds only a panel name, and then the panel opens without
               // arguments. For "Panel,3", the second part is parsed and passed on.
               int index = -1;

               //传递参数
               if (EquipAbouts.Length > 1)
               {
                   index = MUtils.PraseInt(EquipAbouts[1], index);

               }


               //关卡面板特殊处理，需要
               if ("City/UIFbLevelPanel" == panelName)
               {
                   // For the level panel, the parsed value only decides whether to pass arguments.
                   // What is passed is the waveID of the battle template for the player's
                   // maxWaveEssence, given twice. If no template is found, nothing opens.
                   if (index == -1)
                   {
                       UIPanelManagerLocal.instance.OpenPanel(panelName);
                   }
                   else
                   {
                       BattleNormalSetVO battleNormalSetVo = StaticDataCenter.GetBattleNormalTemplate(RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);
                       if (battleNormalSetVo != null)
                       {
                           UIPanelManagerLocal.instance.OpenPanel(panelName, battleNormalSetVo.waveID, battleNormalSetVo.waveID);
                       }
                   }
               }
               else
               {

                   if (index == -1)
                   {
                       UIPanelManagerLocal.instance.OpenPanel(panelName);
                   }
                   else
                   {
                       UIPanelManagerLocal.instance.OpenPanel(panelName, index);
                   }
               }

           }

           else
           {
               if (taskData.tmpl.travel == "City/InfiniteTowerPanel")
               {
                   Main.StartTowerScene();
               }
               else if (taskData.tmpl.travel == "City/ArenaPanel")
               {
                   Main.StartArenaScene();
               }
               else if (taskData.tmpl.travel == "City/OrnamentPickPanel")
               {
                   Main.StartOrnamentScene(false, false);
               }
           }
       }
       else
       {
           // The function is still locked, so instead of navigating, the function template's click
           // tip is shown as a popup.
           NewFunctionTemplateVO funcTemp = NewFunctionTemplateVODataCenter.GetTemplateVO(taskData.tmpl.travelID, true);

           UIPopTipsManager.PopText(StormLocalization.Get(funcTemp.clickTips), true, "ffffff");
       }
    }

    /// <summary>
    /// 领取回调
    /// </summary>
    public void OnRewardClick()
    {
        //领取
        TaskCGMessage.CG_TaskDaily_Reward(taskData.tmpl.id, true);

        //记下这次领取的是哪一个任务
        DailyTaskDatacenter.curRewardTask = taskData;
    }
}
