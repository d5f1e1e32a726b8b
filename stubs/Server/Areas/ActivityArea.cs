// Stand-in for the game's servers: the operation activities, open for Days days from the server's start and listed
// on loading: a limited-time exchange (each exchange trades its cost for its goods, up to its times: of the event, or
// of the day when it resets daily), the god of wealth's gambling (a page that leads to the betting panel), the
// recharge-back red packet (RechargeBackPercent of what the role charged on each day of the event, shown by day; its
// page's one condition leads to the recharge panel) and the star gift bags (one bag a day of the event, each the role
// takes once from its day on; its page's one condition leads to the bags). While they run, a role's loading also
// brings their advert figures, one a listed activity in its order (TextureData rows Poster + the activity's number).
// The limited recruit's score boxes (ActivityLimitRecruitArea) are claimed through the same reward request.
using System;
using System.Collections.Generic;
using FengBao_StaticData;

namespace ServerStandIn
{
    public class ActivityArea : Area
    {
        public const int NoActivity = -4801, NoTimesLeft = -4802, CostNotEnough = -4803, BagNotYet = -4804, BagTaken = -4805;
        public const int ExchangeId = 33001, GamblingId = 33002, RechargeBackId = 33003, StarBagId = 33004, Poster = 9600010, Days = 7, RechargeBackPercent = 10;
        // The star gift bags: the item of each, by the day of the event it can be taken from.
        public static readonly int[] StarBags = { 3601, 3602, 3603 };
        // Exchange item id, cost (kind, id, count), goods (kind, id, count), times, resets daily (1) or not (0).
        static readonly int[][] exchanges =
        {
            new[] { 1, (int)EItemType.Silver, 0, 5000, (int)EItemType.Diamond, 0, 10, 5, 1 },
            new[] { 2, (int)EItemType.Diamond, 0, 100, (int)EItemType.NormalItem, 5, 1, 3, 0 },
        };
        readonly DateTimeOffset opened = StandIn.Now;

        public override void Register(StandIn server)
        {
            server.Loading.Add(call =>
            {
                GC_Show_Activity_Msg list = new GC_Show_Activity_Msg { feedback = 1000 };
                list.activityList.Add(Listed(ExchangeId, ActivityType.LIMIT_TIME_EXCHANGE, ActivtyTemplateType.Exchange, "限时兑换", "活动期间可用银两和钻石兑换好礼"));
                list.activityList.Add(Listed(GamblingId, ActivityType.GOD_GAMBLING, ActivtyTemplateType.Jump, "财神到", "砸财神，赢大量钻石"));
                list.activityList.Add(Listed(RechargeBackId, ActivityType.SEND_PACKET, ActivtyTemplateType.Common, "充值返利", "活动期间充值，按天返还钻石"));
                list.activityList.Add(Listed(StarBagId, ActivityType.STAR_PACKET, ActivtyTemplateType.Common, "星级礼包", "活动期间每天可领取一个星级礼包"));
                call.Reply(NetMessageType.GC_Show_Activity, list.Write);
                GC_Get_AdvFigure_Msg figures = new GC_Get_AdvFigure_Msg { feedback = 1000 };
                if (End > StandIn.Now.ToUnixTimeMilliseconds())
                    foreach (ActivityList a in list.activityList)
                        figures.advFigureList.Add(new AdvFigureBean { picId = Poster + a.activityId % 100, orders = figures.advFigureList.Count + 1 });
                call.Reply(NetMessageType.GC_Get_AdvFigure, figures.Write);
            });
            server.On(NetMessageType.CG_Show_ActivityDetail, call =>
            {
                int id = call.Reader.readInt();
                if (id == ExchangeId) SendExchanges(call);
                else if (id == GamblingId)
                    call.Reply(NetMessageType.GC_Show_GodGamblingDetail, new GC_Show_GodGamblingDetail_Msg { feedback = 1000, activityId = id, startTime = Start, endTime = End, jumpTo = "City/BettingPanel" }.Write);
                else
                {
                    GC_Show_ActivityDetail_Msg detail = new GC_Show_ActivityDetail_Msg { feedback = id == RechargeBackId || id == StarBagId ? 1000 : NoActivity, activityId = id, curDay = Day };
                    if (id == RechargeBackId) detail.activityItemBeanList.Add(new ActivityItemBean { activityItemId = 1, progress = "RechargeBack#" + RechargeBackPercent, jumpTo = "City/RechargePanel" });
                    if (id == StarBagId) detail.activityItemBeanList.Add(new ActivityItemBean { activityItemId = 1, progress = "StarBag#" + StarBags.Length, jumpTo = "City/UIRedPacket_star" });
                    call.Reply(NetMessageType.GC_Show_ActivityDetail, detail.Write);
                }
            });
            server.On(NetMessageType.CG_Get_ActivityReward, call =>
            {
                int id = call.Reader.readInt(), itemId = call.Reader.readInt(), count = call.Reader.readInt();
                if (ActivityLimitRecruitArea.ClaimBox(call, id, itemId)) return;
                int[] exchange = Array.Find(exchanges, e => e[0] == itemId);
                int feedback = id != ExchangeId || exchange == null || End < StandIn.Now.ToUnixTimeMilliseconds() ? NoActivity
                    : count <= 0 || Exchanged(call.Role, itemId, exchange) + count > exchange[7] ? NoTimesLeft
                    : !Goods.Pay(call, exchange[1], exchange[2], exchange[3] * count) ? CostNotEnough : 1000;
                call.Reply(NetMessageType.GC_Get_ActivityReward, new GC_Get_ActivityReward_Msg { feedback = feedback }.Write);
                if (feedback != 1000) return;
                call.Role.Exchanged[new KeyValuePair<int, int>(id, itemId)] = Exchanged(call.Role, itemId, exchange) + count;
                TaskArea.Give(call, new List<RewardData> { new RewardData { rewardKind = exchange[4], rewardId = exchange[5], rewardCount = exchange[6] * count } });
                SendExchanges(call);
            });
            server.On(NetMessageType.CG_GET_STARGIFTBAG_DATA, SendStarBags);
            server.On(NetMessageType.CG_GET_STARGIFTBAG, call =>
            {
                int itemId = call.Reader.readInt(), day = Array.IndexOf(StarBags, itemId) + 1;
                int feedback = day == 0 || End < StandIn.Now.ToUnixTimeMilliseconds() ? NoActivity : day > Day ? BagNotYet : call.Role.StarBagsTaken.Contains(itemId) ? BagTaken : 1000;
                call.Reply(NetMessageType.GC_GET_STARGIFTBAG, new GC_GET_STARGIFTBAG_Msg { feedback = feedback, itemId = itemId }.Write);
                if (feedback != 1000) return;
                call.Role.StarBagsTaken.Add(itemId);
                TaskArea.Give(call, new List<RewardData> { new RewardData { rewardKind = (int)EItemType.NormalItem, rewardId = itemId, rewardCount = 1 } });
                SendStarBags(call);
            });
            server.On(NetMessageType.CG_GET_RECHARGE_GIFT_DATA, call =>
            {
                DateTime first = opened.LocalDateTime.AddHours(-5).Date;
                GC_GET_RECHARGE_GIFT_DATA_Msg data = new GC_GET_RECHARGE_GIFT_DATA_Msg
                {
                    feedback = 1000, day = Days, afterDay = (RoleState.Today - first).Days + 1, scale = RechargeBackPercent,
                    beginTime = (int)(Start / 1000), lastTime = (int)Math.Max(0, (End - StandIn.Now.ToUnixTimeMilliseconds()) / 1000), desc = "RechargeBack_Desc"
                };
                foreach (KeyValuePair<DateTime, int> charged in call.Role.Charged)
                {
                    int day = (charged.Key - first).Days + 1;
                    if (day < 1 || day > Days) continue;
                    RechargeGiftbean bean = data.beanList.Find(b => b.day == day);
                    if (bean == null) data.beanList.Add(bean = new RechargeGiftbean { day = day, createTime = (int)(StandIn.Now.ToUnixTimeMilliseconds() / 1000) });
                    bean.diamond += charged.Value * RechargeBackPercent / 100;
                }
                call.Reply(NetMessageType.GC_GET_RECHARGE_GIFT_DATA, data.Write);
            });
        }

        long Start => opened.ToUnixTimeMilliseconds();
        // The day of the event, from 1 (a day starts at 05:00).
        int Day => (RoleState.Today - opened.LocalDateTime.AddHours(-5).Date).Days + 1;

        // The star gift bags: 0 not yet, 1 to take, 2 taken.
        void SendStarBags(Call call)
        {
            GC_GET_STARGIFTBAG_DATA_Msg data = new GC_GET_STARGIFTBAG_DATA_Msg { feedback = 1000, activityId = StarBagId, startTime = (int)(Start / 1000), endTime = (int)(End / 1000), desc = "StarBag_Desc" };
            for (int i = 0; i < StarBags.Length; i++)
                data.beanList.Add(new StarGiftBagBean { itemId = StarBags[i], state = call.Role.StarBagsTaken.Contains(StarBags[i]) ? 2 : i + 1 <= Day ? 1 : 0 });
            call.Reply(NetMessageType.GC_GET_STARGIFTBAG_DATA, data.Write);
        }
        long End => opened.AddDays(Days).ToUnixTimeMilliseconds();

        static ActivityList Listed(int id, ActivityType type, ActivtyTemplateType model, string name, string notice) => new ActivityList
        {
            operType = 1, modelType = (int)model, activityId = id, activityType = (int)type, type = (int)type, activityName = name, activityNotice = notice, activityPic = ""
        };

        static int Exchanged(RoleState role, int itemId, int[] exchange)
        {
            if (role.ExchangeDay != RoleState.Today)
            {
                role.ExchangeDay = RoleState.Today;
                foreach (int[] daily in exchanges)
                    if (daily[8] == 1) role.Exchanged.Remove(new KeyValuePair<int, int>(ExchangeId, daily[0]));
            }
            return role.Exchanged.TryGetValue(new KeyValuePair<int, int>(ExchangeId, itemId), out int made) ? made : 0;
        }

        void SendExchanges(Call call)
        {
            GC_Show_ExchangeDetail_Msg detail = new GC_Show_ExchangeDetail_Msg { feedback = 1000, activityId = ExchangeId, startTime = Start, endTime = End };
            foreach (int[] e in exchanges)
                detail.exchangeActivityItemList.Add(new ExchangeActivityItemBean
                {
                    itemId = e[0], canExchangeTimes = e[7], getExchangeTimes = Exchanged(call.Role, e[0], e), resetType = e[8],
                    afterConsumeList = new List<RewardData> { new RewardData { rewardKind = e[1], rewardId = e[2], rewardCount = e[3] } },
                    itemRewardList = new List<RewardData> { new RewardData { rewardKind = e[4], rewardId = e[5], rewardCount = e[6] } }
                });
            call.Reply(NetMessageType.GC_Show_ExchangeDetail, detail.Write);
        }
    }
}
