// Stand-in for the game's servers: main tasks and daily tasks. A main task (TaskTemplateVO) is listed once its opening
// task (open 1: the task openValue) is delivered; it can't be taken below its level, and can be delivered when its
// count reaches value2 (condition 16: the role's level; others count nothing here). Delivering gives its rewards and
// sends the new list. The day's daily tasks (dailytaskTemplateVO) count what the role does (logging in, signing in,
// betting, delivering main tasks); a finished one's reward adds its points and its exp (playerExp a level), and a point chest (dailychestTemplateVO)
// opens once the day's points reach its code. Loading sends both lists; a request that can't be met changes nothing.
using System.Collections.Generic;

namespace ServerStandIn
{
    public class TaskArea : Area
    {
        public const int TaskNotFinished = -4301, DailyNotFinished = -4311, DailyTaken = -4312, ChestNotReached = -4313, ChestOpened = -4314;
        // Daily task ids (dailytaskTemplateVO) of what the role does.
        public const int DailyLogin = 1, DailySignIn = 2, DailyBetting = 3, DailyTaskDelivered = 4;

        public override void Register(StandIn server)
        {
            server.Loading.Add(call =>
            {
                SendTasks(call);
                call.Role.DailyToday();
                call.Role.DailyCounts[DailyLogin] = 1;
                GC_DailyTask_List_Msg list = new GC_DailyTask_List_Msg { feedback = 1000, integral = call.Role.DailyPoints, boxids = Chests(call.Role) };
                foreach (Dictionary<string, string> row in Tables.Rows("dailytaskTemplateVODataCenter"))
                    list.taskDailys_DatasList.Add(Daily(call.Role, Goods.Int(row, "id")));
                call.Reply(NetMessageType.GC_DailyTask_List, list.Write);
            });
            server.On(NetMessageType.CG_Task_CommitTask, call =>
            {
                int id = call.Reader.readInt();
                TaskInfoData task = Tasks(call.Role).Find(t => t.taskId == id);
                if (task == null || task.taskState != (int)ETaskState.CANFINISH) { Goods.Refuse(call, TaskNotFinished); return; }
                call.Role.TasksDone.Add(id);
                Dictionary<string, string> row = Goods.Row("TaskTemplateVODataCenter", "taskID", id);
                List<RewardData> rewards = new List<RewardData>();
                for (int i = 1; i <= 3; i++)
                    if (Goods.Int(row, "rewardType" + i) > 0)
                        rewards.Add(new RewardData { rewardKind = Goods.Int(row, "rewardType" + i), rewardId = Goods.Int(row, "rewardID" + i), rewardCount = Goods.Int(row, "reward" + i) });
                Give(call, rewards);
                SendTasks(call);
                Did(call, DailyTaskDelivered);
            });
            server.On(NetMessageType.CG_TaskDaily_Reward, call =>
            {
                int id = call.Reader.readInt();
                RoleState role = call.Role;
                role.DailyToday();
                Dictionary<string, string> row = Goods.Row("dailytaskTemplateVODataCenter", "id", id);
                int feedback = row == null || Daily(role, id).count < Goods.Int(row, "times") ? DailyNotFinished : role.DailyTaken.Contains(id) ? DailyTaken : 1000;
                call.Reply(NetMessageType.GC_TaskDaily_Reward, new GC_TaskDaily_Reward_Msg { feedback = feedback }.Write);
                if (feedback != 1000) return;
                role.DailyTaken.Add(id);
                role.DailyPoints += Goods.Int(row, "points");
                List<RewardData> rewards = new List<RewardData>();
                for (int i = 1; i <= 2; i++)
                    if (Goods.Int(row, "rewardType" + i) > 0)
                        rewards.Add(new RewardData { rewardKind = Goods.Int(row, "rewardType" + i), rewardId = Goods.Int(row, "rewardID" + i), rewardCount = Goods.Int(row, "rewardNum" + i) });
                Give(call, rewards);
                role.GainExp(call, Goods.Int(row, "playerExp") * role.Lv);
                SendDaily(call, id);
                SendPoints(call);
            });
            server.On(NetMessageType.CG_TaskDaily_IntegrationReward, call =>
            {
                int id = call.Reader.readInt();
                RoleState role = call.Role;
                role.DailyToday();
                Dictionary<string, string> chest = Goods.Row("dailychestTemplateVODataCenter", "id", id);
                int feedback = chest == null || role.DailyPoints < Goods.Int(chest, "code") ? ChestNotReached : role.DailyChests.Contains(id) ? ChestOpened : 1000;
                call.Reply(NetMessageType.GC_TaskDaily_IntegrationReward, new GC_TaskDaily_IntegrationReward_Msg { feedback = feedback }.Write);
                if (feedback != 1000) return;
                role.DailyChests.Add(id);
                List<RewardData> rewards = new List<RewardData>();
                for (int i = 1; i <= 4; i++)
                    if (Goods.Int(chest, "type" + i) > 0)
                        rewards.Add(new RewardData { rewardKind = Goods.Int(chest, "type" + i), rewardId = Goods.Int(chest, "id" + i), rewardCount = Goods.Int(chest, "num" + i) });
                Give(call, rewards);
                SendPoints(call);
            });
        }

        // The main tasks the role is shown: those not delivered whose opening task is.
        static List<TaskInfoData> Tasks(RoleState role)
        {
            List<TaskInfoData> tasks = new List<TaskInfoData>();
            foreach (Dictionary<string, string> row in Tables.Rows("TaskTemplateVODataCenter"))
            {
                int id = Goods.Int(row, "taskID");
                if (role.TasksDone.Contains(id) || (Goods.Int(row, "open") == 1 && !role.TasksDone.Contains(Goods.Int(row, "openValue")))) continue;
                int count = Goods.Int(row, "conditions") == TaskConditionDefine.TASK_ROLE_LVEVL ? role.Lv : 0;
                ETaskState state = role.Lv < Goods.Int(row, "level") ? ETaskState.CannotReceive : count >= Goods.Int(row, "value2") ? ETaskState.CANFINISH : ETaskState.RECEIVE;
                tasks.Add(new TaskInfoData { taskId = id, taskState = (int)state, count = count });
            }
            return tasks;
        }

        // The main tasks as they stand now, sent (what an area that changes a task's count sends).
        public static void SendTasks(Call call)
        {
            GC_Task_AllTaskList_Msg list = new GC_Task_AllTaskList_Msg { feedback = 1000 };
            list.taskInfos_DatasList.AddRange(Tasks(call.Role));
            call.Reply(NetMessageType.GC_Task_AllTaskList, list.Write);
        }

        static TaskDailyData Daily(RoleState role, int id) => new TaskDailyData
        {
            taskId = id, count = role.DailyCounts.TryGetValue(id, out int count) ? count : 0, isgain = role.DailyTaken.Contains(id) ? 1 : 0
        };

        static void SendDaily(Call call, int id)
        {
            TaskDailyData daily = Daily(call.Role, id);
            call.Reply(NetMessageType.GC_DailyTask_Info, new GC_DailyTask_Info_Msg { feedback = 1000, taskId = id, count = daily.count, isgain = daily.isgain }.Write);
        }

        // The opened chests by their points, as the client's list holds them.
        static string Chests(RoleState role) =>
            string.Join(",", role.DailyChests.ConvertAll(id => Goods.Int(Goods.Row("dailychestTemplateVODataCenter", "id", id), "code")));

        static void SendPoints(Call call) =>
            call.Reply(NetMessageType.GC_DailyTask_Integration, new GC_DailyTask_Integration_Msg { feedback = 1000, integral = call.Role.DailyPoints, boxids = Chests(call.Role) }.Write);

        // The role did what a daily task counts: one more of the day's count (up to the task's times), sent.
        public static void Did(Call call, int dailyId)
        {
            call.Role.DailyToday();
            call.Role.DailyCounts[dailyId] = System.Math.Min((call.Role.DailyCounts.TryGetValue(dailyId, out int count) ? count : 0) + 1,
                Goods.Int(Goods.Row("dailytaskTemplateVODataCenter", "id", dailyId), "times"));
            SendDaily(call, dailyId);
        }

        // Gives goods and shows them as a reward.
        public static void Give(Call call, List<RewardData> rewards)
        {
            Goods.Give(call, rewards);
            GC_Sys_Reward_Msg shown = new GC_Sys_Reward_Msg { feedback = 1000, type = 1 };
            shown.rewardList.AddRange(rewards);
            call.Reply(NetMessageType.GC_Sys_Reward, shown.Write);
        }
    }
}
