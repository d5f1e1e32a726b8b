// Stand-in for the game's servers: the limited-time recruit event (ActivityType.LIMIT_RECRUIT), open for a week from
// the server's start and listed on loading (GC_Show_Activity, an added entry). Its draws are the recruits
// LimitRecruitOne/LimitRecruitTen (RecruitArea); each draw scores ScorePerDraw; the roles of the server are ranked by
// score; a score box is claimed once, when the role's score reaches it (CG_Get_ActivityReward with the event's id and
// the box's scoreId, which the activity area hands to ClaimBox). An event hero is shown in a fight (CG_Activity_Pvp): the
// hero, at the role's level, against a rival of that level, played back as GC_PVP_Battle.
using System;
using System.Collections.Generic;
using System.Linq;
using FengBao_StaticData;

namespace ServerStandIn
{
    public class ActivityLimitRecruitArea : Area
    {
        public const int ActivityId = 32001, ScorePerDraw = 10, BoxNotReached = -2501, BoxTaken = -2502;
        static readonly DateTimeOffset opened = StandIn.Now;
        // scoreId, score, then (kind, id, count) goods.
        static readonly int[][] boxes = { new[] { 1, 10, 1, 0, 5000 }, new[] { 2, 50, 2, 0, 50 }, new[] { 3, 100, 2, 0, 100 }, new[] { 4, 200, 2, 0, 200 } };
        // minRank, maxRank, diamonds.
        static readonly int[][] rankRewards = { new[] { 1, 1, 500 }, new[] { 2, 3, 300 }, new[] { 4, 10, 100 } };
        // Each server's roles that drew in the event.
        static readonly Dictionary<StandIn, List<RoleState>> ranked = new Dictionary<StandIn, List<RoleState>>();

        public override void Register(StandIn server)
        {
            server.Loading.Add(call => call.Reply(NetMessageType.GC_Show_Activity, new GC_Show_Activity_Msg
            {
                feedback = 1000,
                activityList = { new ActivityList { operType = 1, activityId = ActivityId, type = (int)ActivityType.LIMIT_RECRUIT, activityType = (int)ActivityType.LIMIT_RECRUIT,
                    activityName = "Limit_recruit_name", activityNotice = "", activityPic = "" } }
            }.Write));
            server.On(NetMessageType.CG_Show_LimitRecruitDetail, call =>
            {
                RoleState role = call.Role;
                GC_Show_LimitRecruitDetail_Msg detail = new GC_Show_LimitRecruitDetail_Msg
                {
                    feedback = 1000, activityId = ActivityId, startTime = opened.ToUnixTimeMilliseconds(), endTime = opened.AddDays(7).ToUnixTimeMilliseconds(),
                    rewardScoreIdList = role.LimitBoxesTaken.ToList(), limitRecruitRankList = Ranks(call), limitRecruitMyRankInfoBean = Mine(call),
                    heroId = Tables.Rows("RecruityPreviewTemplateVODataCenter").Where(row => HeroRules.Int(row, "recruitType") == Pool()).Select(row => HeroRules.Int(row, "heroId")).ToList()
                };
                foreach (int[] r in rankRewards)
                    detail.limitRecruitRankRewardList.Add(new LimitRecruitRankRewardBean { minRank = r[0], maxRank = r[1], rewardList = { new RewardData { rewardKind = (int)EItemType.Diamond, rewardCount = r[2] } } });
                foreach (int[] b in boxes)
                    detail.limitRecruitScoreRewardList.Add(new LimitRecruitScoreRewardBean { scoreId = b[0], score = b[1], rewardList = { new RewardData { rewardKind = b[2], rewardId = b[3], rewardCount = b[4] } } });
                call.Reply(NetMessageType.GC_Show_LimitRecruitDetail, detail.Write);
            });
            server.On(NetMessageType.CG_Activity_Pvp, call =>
            {
                RoleState role = call.Role;
                RoleState shown = new RoleState { Key = role.Key, Name = role.Name, Image = role.Image, Lv = role.Lv, New = false, StartingHeroesGiven = true };
                HeroAttributeBean hero = shown.AddHero(call.Reader.readInt());
                hero.lv = role.Lv;
                HeroRules.Refresh(shown, hero);
                shown.Lineup[1] = hero.key;
                Rivals rivals = Rivals.Of(call.Server);
                call.Reply(NetMessageType.GC_PVP_Battle, rivals.Fight(shown, rivals.Make(role.Lv, 1), out _, out _).Write);
            });
        }

        static int Pool() => HeroRules.Int(HeroRules.Row("PubFreeTemplateVODataCenter", "ID", (int)EmRecruitType.LimitRecruitOne), "recruitType");

        static List<RoleState> Ranked(Call call)
        {
            if (!ranked.TryGetValue(call.Server, out List<RoleState> roles)) ranked[call.Server] = roles = new List<RoleState>();
            return roles.OrderByDescending(r => r.LimitScore).ToList();
        }

        static List<LimitRecruitRankBean> Ranks(Call call) =>
            Ranked(call).Select((r, i) => new LimitRecruitRankBean { rank = i + 1, roleName = r.Name, score = r.LimitScore }).ToList();

        // A role that has not drawn has rank -1.
        static LimitRecruitMyRankInfoBean Mine(Call call) =>
            new LimitRecruitMyRankInfoBean { rank = Ranked(call).Contains(call.Role) ? Ranked(call).IndexOf(call.Role) + 1 : -1, score = call.Role.LimitScore };

        // RecruitArea's draws: the event's recruits score, and the new ranking is sent.
        public static void Drew(Call call, int recruitId, int times)
        {
            if (recruitId != (int)EmRecruitType.LimitRecruitOne && recruitId != (int)EmRecruitType.LimitRecruitTen) return;
            RoleState role = call.Role;
            role.LimitScore += ScorePerDraw * times;
            if (!Ranked(call).Contains(role)) ranked[call.Server].Add(role);
            call.Reply(NetMessageType.GC_Update_LimitRecruitRank, new GC_Update_LimitRecruitRank_Msg { feedback = 1000, limitRecruitMyRankInfoBean = Mine(call), limitRecruitRankRewardList = Ranks(call) }.Write);
        }

        // A score box of the event; false if the activity id is not the event's.
        public static bool ClaimBox(Call call, int activityId, int scoreId)
        {
            if (activityId != ActivityId) return false;
            RoleState role = call.Role;
            int[] box = boxes.FirstOrDefault(b => b[0] == scoreId);
            int code = box == null || role.LimitScore < box[1] ? BoxNotReached : role.LimitBoxesTaken.Contains(scoreId) ? BoxTaken : 1000;
            if (code == 1000)
            {
                role.LimitBoxesTaken.Add(scoreId);
                Goods.Give(call, box[2], box[3], box[4]);
                call.Reply(NetMessageType.GC_Update_LimitRecruitGetScore, new GC_Update_LimitRecruitGetScore_Msg { feedback = 1000, scoreId = scoreId }.Write);
            }
            call.Reply(NetMessageType.GC_Get_ActivityReward, new GC_Get_ActivityReward_Msg { feedback = code }.Write);
            return true;
        }
    }
}
