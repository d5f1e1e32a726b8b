// Stand-in for the game's servers: the daily instance (DailyInstanceTemplateVO). A role may start a battle of an instance
// type while it has challenges left today (VipPrivilegeTemplateVO dailyInstance); the end names the instance fought and
// its result (a kill score, or hp in ten-thousandths): won when above 0, for an instance of the type started and of the
// role's level (openLv). A won battle takes a challenge and gives the instance's reward for its result, as the battle's
// score panel counts it (UIBattleLevelPanel.CalculateScore).
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public class WarDailyArea : Area
    {
        public const int NoChallenges = -5811, InstanceClosed = -5812;

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_WarDaily_ChallengeTimes, call =>
            {
                call.Reader.readInt();
                call.Reply(NetMessageType.GC_WarDaily_ChallengeTimes, new GC_WarDaily_ChallengeTimes_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_WarDaily_Show_Hero, call =>
            {
                int type = call.Reader.readInt();
                RoleState role = call.Role;
                if (role.DailyChallengesUsed() >= Challenges(role))
                {
                    call.Reply(NetMessageType.GC_WarDaily_Show_Hero, new GC_WarDaily_Show_Hero_Msg { feedback = NoChallenges }.Write);
                    return;
                }
                role.DailyStartedType = type;
                GC_WarDaily_Show_Hero_Msg shown = new GC_WarDaily_Show_Hero_Msg { feedback = 1000 };
                if (role.DailyHeroPlaces.TryGetValue(type, out List<HeroXYInfo> places)) shown.HeroXYInfoList.AddRange(places);
                call.Reply(NetMessageType.GC_WarDaily_Show_Hero, shown.Write);
            });
            server.On(NetMessageType.CG_WarDaily_Hero_In, call =>
            {
                int type = call.Reader.readInt();
                List<HeroXYInfo> places = new List<HeroXYInfo>();
                for (int i = call.Reader.readInt(); i > 0; i--)
                {
                    HeroXYInfo place = new HeroXYInfo();
                    place.Read(call.Reader);
                    places.Add(place);
                }
                call.Role.DailyHeroPlaces[type] = places;
                call.Reply(NetMessageType.GC_WarDaily_Hero_In, new GC_WarDaily_Hero_In_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_WarDaily_End, call =>
            {
                WarDailyEnd end = new WarDailyEnd();
                end.Read(call.Reader);
                RoleState role = call.Role;
                Dictionary<string, string> instance = Goods.Row("DailyInstanceTemplateVODataCenter", "ID", end.warDailyId);
                int refused = instance == null || role.DailyStartedType == 0 || Goods.Int(instance, "instanceType") != role.DailyStartedType || Goods.Int(instance, "openLv") > role.Lv
                    ? InstanceClosed : role.DailyChallengesUsed() >= Challenges(role) ? NoChallenges : 0;
                role.DailyStartedType = 0;
                if (refused != 0)
                {
                    call.Reply(NetMessageType.GC_War_End, new GC_War_End_Msg { feedback = refused }.Write);
                    return;
                }
                GC_War_End_Msg result = new GC_War_End_Msg { feedback = 1000, win = end.warDailyValue > 0 ? 1 : 0, star = end.warDailyValue > 0 ? 3 : 0 };
                if (result.win == 1)
                {
                    role.DailyUsed++;
                    RewardsInfo rewards = new RewardsInfo();
                    rewards.rewardDataList.Add(Reward(instance, end.warDailyValue));
                    Goods.Give(call, rewards.rewardDataList);
                    result.RewardsList.Add(rewards);
                }
                call.Reply(NetMessageType.GC_War_End, result.Write);
            });
        }

        // The instance's reward (RewardTemplateVO of its rewardType): itemNum for each whole rewardValues of the result, and
        // the itemNum of the last of its bonuses (BonusTemplateVO, bonusType's ids in rising bonusValues1) the result passes.
        static RewardData Reward(Dictionary<string, string> instance, int value)
        {
            Dictionary<string, string> reward = Goods.Row("RewardTemplateVODataCenter", "ID", Goods.Int(instance, "rewardType"));
            int count = value / Math.Max(1, Goods.Int(reward, "rewardValues")) * Goods.Int(reward, "itemNum"), bonus = 0;
            foreach (string id in instance["bonusType"].Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                Dictionary<string, string> row = Goods.Row("BonusTemplateVODataCenter", "ID", int.Parse(id));
                if (bonus == 0 || value > Goods.Int(row, "bonusValues1")) bonus = Goods.Int(row, "itemNum");
                else break;
            }
            return new RewardData { rewardKind = Goods.Int(reward, "itemType"), rewardId = Goods.Int(reward, "itemID"), rewardCount = count + bonus };
        }

        static int Challenges(RoleState role) => Goods.Int(Goods.Row("VipPrivilegeTemplateVODataCenter", "vipLv", role.VipLv), "dailyInstance");
    }
}
