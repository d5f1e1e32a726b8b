// Stand-in for the game's servers: the infinite tower. A floor has three stages; a stage is fought at a difficulty of
// 1 to 3 stars (EndlessDekaronTemplateVO row floor * 100 + stage * 10 + difficulty: its guards' level and number, its
// rewards), against a guard lineup led by the stage's boss. A win pays the row's rewards and stars; the third stage
// ends the floor and pays the floor's star rewards (the difficulty-3 rows of stages 1, 2, 3 for 3, 6, 9 stars), every
// third floor offers three attributes (AttributeBonusTemplateVO, bought with stars, until the next fight) and every fifth a treasure
// (TreasureTemplateVO, by weight, at its discounted price in diamonds). A loss ends the climb until a reset
// (VipPrivilegeTemplateVO.endlessCount a day, RestartCostTemplateVO diamonds). A floor below the best one reached may be
// swept: its remaining stages are passed at 3 stars. Floors reached pay LayerRewardTemplateVO once each.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class ClimbArea : Area
    {
        public const int NotNow = -2720, NoSuchRow = -2721, NoResets = -2722, DiamondShort = -2723, StarsShort = -2724, NotReached = -2725,
            NoLineup = ArenaArea.NoLineup;
        const int Stages = 3, AttrEvery = 3, TreasureEvery = 5;
        static readonly Random random = new Random();

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Get_ClimbInfo, Send);
            server.On(NetMessageType.CG_Dekaron_Pass, Challenge);
            server.On(NetMessageType.CG_Sweep_Steps, call =>
            {
                RoleState role = Role(call);
                if (role.ClimbLastResult != 1 || role.ClimbFloor >= role.ClimbBestFloor) { Goods.Refuse(call, NotNow); return; }
                int floor = role.ClimbFloor;
                call.Reply(NetMessageType.GC_Sweep_Steps, new GC_Sweep_Steps_Msg { feedback = 1000 }.Write);
                while (role.ClimbFloor == floor) Pass(call, role, 3);
                Send(call);
            });
            server.On(NetMessageType.CG_Reset_Climb, call =>
            {
                RoleState role = Role(call);
                int count = Goods.Int(Vip(role), "endlessCount") - role.ClimbResets + 1;
                int cost = Goods.Int(Goods.Row("RestartCostTemplateVODataCenter", "ID", count), "cost");
                int code = role.ClimbResets <= 0 ? NoResets : role.Diamond < cost ? DiamondShort : 1000;
                if (code != 1000) { call.Reply(NetMessageType.GC_Reset_Climb, new GC_Reset_Climb_Msg { feedback = code }.Write); return; }
                Goods.Give(call, (int)EItemType.Diamond, 0, -cost);
                role.ClimbResets--;
                role.ClimbFloor = role.ClimbPass = role.ClimbLastResult = role.ClimbStatus = 1;
                role.ClimbPassStars = new int[Stages];
                role.ClimbStars = role.ClimbRoundStars = 0;
                role.ClimbOffered.Clear();
                role.ClimbTaken.Clear();
                role.ClimbTreasureStatus = 0;
                call.Reply(NetMessageType.GC_Reset_Climb, new GC_Reset_Climb_Msg { feedback = 1000 }.Write);
                Send(call);
            });
            server.On(NetMessageType.CG_Select_Att, call =>
            {
                RoleState role = Role(call);
                int attId = call.Reader.readInt();
                AddAtt att = role.ClimbOffered.Find(a => a.attid == attId);
                int stars = Goods.Int(Goods.Row("AttributeBonusTemplateVODataCenter", "ID", att?.attid ?? 0), "useStar");
                int code = role.ClimbStatus != 0 || att == null ? NotNow : role.ClimbStars < stars ? StarsShort : 1000;
                if (code != 1000) { call.Reply(NetMessageType.GC_Select_Att, new GC_Select_Att_Msg { feedback = code }.Write); return; }
                role.ClimbStars -= stars;
                role.ClimbTaken.Add(att);
                role.ClimbOffered.Clear();
                role.ClimbStatus = 1;
                call.Reply(NetMessageType.GC_Select_Att, new GC_Select_Att_Msg { feedback = 1000 }.Write);
                Send(call);
            });
            server.On(NetMessageType.CG_Buy_Precious, call =>
            {
                RoleState role = Role(call);
                Dictionary<string, string> treasure = Goods.Row("TreasureTemplateVODataCenter", "ID", role.ClimbTreasure);
                int code = role.ClimbTreasureStatus != 1 || treasure == null ? NotNow : role.Diamond < Goods.Int(treasure, "agioPrice") ? DiamondShort : 1000;
                if (code != 1000) { call.Reply(NetMessageType.GC_Buy_Precious, new GC_Buy_Precious_Msg { feedback = code }.Write); return; }
                Goods.Give(call, (int)EItemType.Diamond, 0, -Goods.Int(treasure, "agioPrice"));
                Goods.Give(call, Goods.Int(treasure, "itmeType"), Goods.Int(treasure, "itmeID"), Goods.Int(treasure, "itmeNum"));
                role.ClimbTreasureStatus = 2;
                call.Reply(NetMessageType.GC_Buy_Precious, new GC_Buy_Precious_Msg { feedback = 1000 }.Write);
                call.Reply(NetMessageType.GC_Climb_ExpandInfo, Expand(role).Write);
            });
            server.On(NetMessageType.CG_Pass_Reward, call =>
            {
                RoleState role = Role(call);
                Dictionary<string, string> reward = Goods.Row("LayerRewardTemplateVODataCenter", "ID", call.Reader.readInt());
                int code = reward == null ? NoSuchRow : Goods.Int(reward, "reachLayer") > role.ClimbBestFloor || role.ClimbRewardsTaken.Contains(Goods.Int(reward, "ID")) ? NotReached : 1000;
                if (code != 1000) { call.Reply(NetMessageType.GC_Pass_Reward, new GC_Pass_Reward_Msg { feedback = code }.Write); return; }
                for (int i = 1; i <= 3; i++) Goods.Give(call, Goods.Int(reward, "itemType" + i), Goods.Int(reward, "itemID" + i), Goods.Int(reward, "itemNum" + i));
                role.ClimbRewardsTaken.Add(Goods.Int(reward, "ID"));
                call.Reply(NetMessageType.GC_Pass_Reward, new GC_Pass_Reward_Msg { feedback = 1000, rewardId = Goods.Int(reward, "ID") }.Write);
            });
            server.On(NetMessageType.CG_Get_ClimbRanking, call =>
            {
                Rivals world = Rivals.Of(call.Server);
                if (world.Climbers.Count == 0)
                    foreach (int stars in new[] { 60, 45, 30, 18, 9 })
                    {
                        RoleState climber = world.Make(stars / 2, 2);
                        climber.ClimbBestStars = stars;
                        world.Climbers.Add(climber);
                    }
                GC_Get_ClimbRanking_Msg ranking = new GC_Get_ClimbRanking_Msg { feedback = 1000 };
                int rank = 0;
                foreach (RoleState r in world.Climbers.Concat(call.Server.Users.Select(u => u.Role).Where(r => r != null && r.ClimbBestStars > 0)).OrderByDescending(r => r.ClimbBestStars))
                    ranking.roleAttList.Add(new ClimbRole { rolekey = r.Key, nickname = r.Name, lv = r.Lv, vip = r.VipLv, headpic = r.Image, star = r.ClimbBestStars, ranking = ++rank });
                call.Reply(NetMessageType.GC_Get_ClimbRanking, ranking.Write);
            });
        }

        static Dictionary<string, string> Vip(RoleState role) => Goods.Row("VipPrivilegeTemplateVODataCenter", "vipLv", role.VipLv);

        // The role, with today's resets and stars renewed on a new day.
        static RoleState Role(Call call)
        {
            RoleState role = call.Role;
            if (role.ClimbDay != DateTime.Today)
            {
                role.ClimbDay = DateTime.Today;
                role.ClimbResets = Goods.Int(Vip(role), "endlessCount");
                role.ClimbTodayStars = 0;
            }
            return role;
        }

        static Dictionary<string, string> Row(int floor, int stage, int difficulty) =>
            Goods.Row("EndlessDekaronTemplateVODataCenter", "ID", floor * 100 + stage * 10 + difficulty);

        // The boss of a stage: a hero of the hero table.
        static int Boss(int floor, int stage)
        {
            List<Dictionary<string, string>> heroes = Tables.Rows("HeroTemplateVODataCenter");
            return Goods.Int(heroes[(floor * Stages + stage) % heroes.Count], "heroID");
        }

        static GC_Climb_ExpandInfo_Msg Expand(RoleState role) =>
            new GC_Climb_ExpandInfo_Msg { feedback = 1000, precious = role.ClimbTreasure, preciousstatus = role.ClimbTreasureStatus };

        // The floor's stages and bosses before the climb, so that the client takes the climb it holds (the floor just
        // ended, when a fight ended it) as the floor's last.
        static void Send(Call call)
        {
            RoleState role = Role(call);
            GC_Climb_StepsInfo_Msg steps = new GC_Climb_StepsInfo_Msg { feedback = 1000, steps = role.ClimbFloor };
            for (int stage = 1; stage <= Stages; stage++) steps.passRoleList.Add(new Pass { pass = stage, passRole = Boss(role.ClimbFloor, stage) });
            call.Reply(NetMessageType.GC_Climb_StepsInfo, steps.Write);
            call.Reply(NetMessageType.GC_Climb_Info, Info(role).Write);
            call.Reply(NetMessageType.GC_Climb_ExpandInfo, Expand(role).Write);
        }

        static GC_Climb_Info_Msg Info(RoleState role) => new GC_Climb_Info_Msg
            {
                feedback = 1000, pass = role.ClimbPass, historymaxstar = role.ClimbBestStars, historymaxpass = role.ClimbBestFloor, todaymaxstar = role.ClimbTodayStars,
                currentroundstar = role.ClimbRoundStars, currentstar = role.ClimbStars, resetcount = role.ClimbResets, lastresult = role.ClimbLastResult,
                status = role.ClimbStatus, passrewardids = new List<int>(role.ClimbRewardsTaken),
                passStarList = role.ClimbPassStars.Take(role.ClimbPass - 1).Select(s => new PassStar { starcount = s }).ToList(),
                selectAttList = new List<AddAtt>(role.ClimbOffered), addAttList = new List<AddAtt>(role.ClimbTaken)
            };

        static void Challenge(Call call)
        {
            RoleState role = Role(call);
            int difficulty = call.Reader.readInt();
            Dictionary<string, string> row = Row(role.ClimbFloor, role.ClimbPass, difficulty);
            int code = role.ClimbLastResult != 1 ? NotNow : row == null ? NoSuchRow : Rivals.Side(role).Count == 0 ? NoLineup : 1000;
            if (code != 1000) { call.Reply(NetMessageType.GC_Dekaron_Pass, new GC_Dekaron_Pass_Msg { feedback = code }.Write); return; }
            role.ClimbStatus = 1;
            role.ClimbOffered.Clear();
            RoleState guards = Rivals.Of(call.Server).Make(Goods.Int(row, "heroLv"), Math.Max(1, Goods.Int(row, "heroNum")), Boss(role.ClimbFloor, role.ClimbPass));
            guards.Name = Goods.Row("HeroTemplateVODataCenter", "heroID", Boss(role.ClimbFloor, role.ClimbPass))["nameType"];
            call.Reply(NetMessageType.GC_PVP_Battle, Rivals.Of(call.Server).Fight(role, guards, out bool won, out _).Write);
            List<RewardData> rewards = new List<RewardData>();
            if (won)
            {
                for (int i = 1; i <= 2; i++)
                    rewards.Add(new RewardData { rewardKind = Goods.Int(row, "rewardType" + i), rewardId = Goods.Int(row, "rewardID" + i), rewardCount = Goods.Int(row, "rewardNum" + i) });
                Pass(call, role, difficulty);
            }
            else role.ClimbLastResult = 0;
            call.Reply(NetMessageType.GC_Grab_Result, Rivals.Result(won ? 21 : 22, rewards).Write);
            call.Reply(NetMessageType.GC_Dekaron_Pass, new GC_Dekaron_Pass_Msg { feedback = 1000 }.Write);
            Send(call);
        }

        // The role's stage passed at the difficulty: its rewards and stars; the floor's end after the third.
        static void Pass(Call call, RoleState role, int difficulty)
        {
            Dictionary<string, string> row = Row(role.ClimbFloor, role.ClimbPass, difficulty);
            for (int i = 1; i <= 2; i++) Goods.Give(call, Goods.Int(row, "rewardType" + i), Goods.Int(row, "rewardID" + i), Goods.Int(row, "rewardNum" + i));
            int stars = Goods.Int(row, "star");
            role.ClimbPassStars[role.ClimbPass - 1] = stars;
            role.ClimbStars += stars;
            role.ClimbRoundStars += stars;
            role.ClimbTodayStars = Math.Max(role.ClimbTodayStars, role.ClimbRoundStars);
            role.ClimbBestStars = Math.Max(role.ClimbBestStars, role.ClimbRoundStars);
            if (++role.ClimbPass <= Stages) return;
            // The floor's end: its climb, all its stages passed with their stars, before the next floor.
            call.Reply(NetMessageType.GC_Climb_Info, Info(role).Write);
            int sum = role.ClimbPassStars.Sum();
            for (int stage = 1; stage <= Stages; stage++)
                if (sum >= stage * 3)
                {
                    Dictionary<string, string> tier = Row(role.ClimbFloor, stage, 3);
                    for (int i = 1; i <= 2; i++) Goods.Give(call, Goods.Int(tier, "rewardLayerType" + i), Goods.Int(tier, "rewardLayerID" + i), Goods.Int(tier, "rewardLayerNum" + i));
                }
            role.ClimbPass = 1;
            role.ClimbPassStars = new int[Stages];
            role.ClimbBestFloor = Math.Max(role.ClimbBestFloor, ++role.ClimbFloor);
            if ((role.ClimbFloor - 1) % AttrEvery == 0)
            {
                role.ClimbStatus = 0;
                role.ClimbOffered.Clear();
                foreach (Dictionary<string, string> bonus in Tables.Rows("AttributeBonusTemplateVODataCenter").OrderBy(_ => random.Next()).Take(3))
                    role.ClimbOffered.Add(new AddAtt { attid = Goods.Int(bonus, "ID"), atttype = Goods.Int(bonus, "attributeType"), attvalue = Goods.Int(bonus, "attribute") });
            }
            List<Dictionary<string, string>> treasures = Tables.Rows("TreasureTemplateVODataCenter");
            if ((role.ClimbFloor - 1) % TreasureEvery == 0 && treasures.Count > 0)
            {
                int roll = random.Next(Math.Max(1, treasures.Sum(t => Goods.Int(t, "weight"))));
                role.ClimbTreasure = Goods.Int(treasures.First(t => (roll -= Goods.Int(t, "weight")) < 0 || t == treasures.Last()), "ID");
                role.ClimbTreasureStatus = 1;
            }
        }
    }
}
