// Stand-in for the game's servers: the treasure hunt. Each lottery (LotteryTemplateVO) draws once or ten times; a single
// draw is free when its free draw is due (freeType 1: freeNum a day, freeCD seconds apart; 2: every freeCD seconds),
// else a draw costs the lottery's item (itemNum, itemTenNum for ten) or, if isDiamond, oneNum / tenNum diamonds. Each
// draw gives the lottery's reward and one good of its library (ItemLibraryTemplateVO by weight), and luck
// (luckyValueTemplateVO of its treasureType, multiplied by criticalStrike at critRate / 10000); luck reaching the lucky
// prop's luckyValue gives the prop (luckyPropsTemplateVO) and draws the next one by weight. Luck not raised for
// constantTemplateVO.treasureHuntCountdown ms is lost. The lucky prop may be redrawn (luck lost) the VIP level's
// treasureTimes a day. A role with the treasure hunt open gets its state while it loads (the main city shows it).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class LotteryArea : Area
    {
        public const int DrawCostNotMet = -1717, NoPropRefreshLeft = -1718;
        readonly Random random = new Random();

        public override void Register(StandIn server)
        {
            server.Loading.Add(call => { if (call.Role.OpenFunctions().Contains((int)EmFunction.Lucky)) Show(call); });
            server.On(NetMessageType.CG_Show_Lottery, Show);
            server.On(NetMessageType.CG_Lottery, Draw);
            server.On(NetMessageType.CG_Ref_Prop, call =>
            {
                RoleState role = call.Role;
                Tick(role);
                if (role.LuckyPropRefreshes >= Goods.Int(Tables.Rows("VipPrivilegeTemplateVODataCenter").Find(row => Goods.Int(row, "vipLv") == role.VipLv), "treasureTimes"))
                {
                    call.Reply(NetMessageType.GC_Ref_Prop, new GC_Ref_Prop_Msg { feedback = NoPropRefreshLeft }.Write);
                    return;
                }
                role.LuckyPropRefreshes++;
                role.Luck = 0;
                role.LuckyPropsId = NextProp(role.LuckyPropsId);
                call.Reply(NetMessageType.GC_Ref_Prop, new GC_Ref_Prop_Msg { feedback = 1000 }.Write);
                Show(call);
            });
        }

        static long Now() => StandIn.Now.ToUnixTimeMilliseconds();

        static List<Dictionary<string, string>> Lotteries() => Tables.Rows("LotteryTemplateVODataCenter");

        // A new day's free draws and prop refreshes, the luck lost to time, and each lottery's time to its free draw.
        void Tick(RoleState role)
        {
            long now = Now();
            if (role.LuckyPropsId == 0)
            {
                Dictionary<string, string> first = Tables.Rows("luckyPropsTemplateVODataCenter").Find(row => Goods.Int(row, "isFirst") == 1);
                role.LuckyPropsId = first != null ? Goods.Int(first, "ID") : NextProp(0);
            }
            if (role.LotteryDay != DateTime.Today)
            {
                role.LotteryDay = DateTime.Today;
                role.LuckyPropRefreshes = 0;
                role.Lotteries.Clear();
            }
            if (role.Luck > 0 && now > role.LuckLastTime + Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], "treasureHuntCountdown")) role.Luck = 0;
            foreach (Dictionary<string, string> lottery in Lotteries())
            {
                int id = Goods.Int(lottery, "ID");
                if (!role.Lotteries.TryGetValue(id, out LotteryInfo info))
                    role.Lotteries[id] = info = new LotteryInfo { id = id, leftTimes = Goods.Int(lottery, "freeType") == 1 ? Goods.Int(lottery, "freeNum") : 0 };
                info.freeCdTime = Math.Max(0, (role.LotteryFreeAt.TryGetValue(id, out long at) ? at : 0) - now);
            }
        }

        void Show(Call call)
        {
            RoleState role = call.Role;
            Tick(role);
            GC_Show_Lottery_Msg show = new GC_Show_Lottery_Msg
            {
                feedback = 1000, luck = role.Luck, luckypropsid = role.LuckyPropsId, luckypropcount = role.LuckyPropRefreshes, luckLastTime = role.LuckLastTime
            };
            foreach (Dictionary<string, string> lottery in Lotteries())
            {
                LotteryInfo info = role.Lotteries[Goods.Int(lottery, "ID")];
                show.lotteryList.Add(new LotteryInfo { id = info.id, leftTimes = info.leftTimes, freeCdTime = info.freeCdTime });
            }
            call.Reply(NetMessageType.GC_Show_Lottery, show.Write);
        }

        void Draw(Call call)
        {
            RoleState role = call.Role;
            int id = call.Reader.readInt(), times = call.Reader.readInt();
            Dictionary<string, string> lottery = Goods.Row("LotteryTemplateVODataCenter", "ID", id);
            Tick(role);
            if (lottery == null || (times != 1 && times != 10)) { Drawn(call, new GC_Lottery_Msg { feedback = DrawCostNotMet, id = id }); return; }
            LotteryInfo info = role.Lotteries[id];
            int freeType = Goods.Int(lottery, "freeType");
            if (times == 1 && info.freeCdTime <= 0 && (freeType == 2 || freeType == 1 && info.leftTimes > 0))
            {
                if (freeType == 1) info.leftTimes--;
                role.LotteryFreeAt[id] = Now() + Goods.Int(lottery, "freeCD") * 1000L;
                info.freeCdTime = Goods.Int(lottery, "freeCD") * 1000L;
            }
            else if (!Goods.Pay(call, Goods.Int(lottery, "itemType"), Goods.Int(lottery, "itemID"), Goods.Int(lottery, times == 1 ? "itemNum" : "itemTenNum"))
                && (Goods.Int(lottery, "isDiamond") != 1 || !Goods.Pay(call, (int)EItemType.Diamond, 0, Goods.Int(lottery, times == 1 ? "oneNum" : "tenNum"))))
            {
                Drawn(call, new GC_Lottery_Msg { feedback = DrawCostNotMet, id = id });
                return;
            }
            GC_Lottery_Msg drawn = new GC_Lottery_Msg { feedback = 1000, id = id, leftTimes = info.leftTimes, freeCdTime = info.freeCdTime };
            Dictionary<string, string> luck = Tables.Rows("luckyValueTemplateVODataCenter").Find(row => Goods.Int(row, "treasureType") == Goods.Int(lottery, "treasureType"));
            List<Dictionary<string, string>> library = Tables.Rows("ItemLibraryTemplateVODataCenter").FindAll(row => Goods.Int(row, "libraryID") == Goods.Int(lottery, "library"));
            for (int i = 0; i < times; i++)
            {
                if (Goods.Int(lottery, "rewardType") > 0)
                    drawn.lotteryRewardList.Add(new LotteryRewardInfo { itemType = Goods.Int(lottery, "rewardType"), itemId = Goods.Int(lottery, "rewardID"), itemCount = Goods.Int(lottery, "rewardNum") });
                Dictionary<string, string> good = Weighted(library);
                if (good != null)
                    drawn.lotteryRewardList.Add(new LotteryRewardInfo { itemType = Goods.Int(good, "itemType"), itemId = Goods.Int(good, "itemID"), itemCount = Goods.Int(good, "itemNum"), isMessage = Goods.Int(good, "message") });
                int strike = random.Next(10000) < Goods.Int(luck, "critRate") ? Goods.Int(luck, "criticalStrike") : 0;
                drawn.lotteryLuckList.Add(new LotteryLuckInfo { luck = Goods.Int(luck, "luckyValue") * Math.Max(1, strike), criticalStrike = strike });
            }
            foreach (LotteryRewardInfo reward in drawn.lotteryRewardList) Goods.Give(call, reward.itemType, reward.itemId, reward.itemCount);
            int gained = drawn.lotteryLuckList.Sum(l => l.luck);
            if (gained > 0)
            {
                role.Luck += gained;
                role.LuckLastTime = Now();
            }
            Dictionary<string, string> prop = Goods.Row("luckyPropsTemplateVODataCenter", "ID", role.LuckyPropsId);
            if (prop != null && role.Luck >= Goods.Int(prop, "luckyValue"))
            {
                role.Luck = 0;
                Goods.Give(call, Goods.Int(prop, "itemType"), Goods.Int(prop, "itemID"), Goods.Int(prop, "itemNum"));
                call.Reply(NetMessageType.GC_Get_Luck_Prop_Id, new GC_Get_Luck_Prop_Id_Msg { feedback = 1000, luckyPropsId = role.LuckyPropsId }.Write);
                role.LuckyPropsId = NextProp(role.LuckyPropsId);
            }
            Drawn(call, drawn);
        }

        static void Drawn(Call call, GC_Lottery_Msg drawn) => call.Reply(NetMessageType.GC_Lottery, drawn.Write);

        Dictionary<string, string> Weighted(List<Dictionary<string, string>> rows)
        {
            int roll = random.Next(Math.Max(1, rows.Sum(row => Goods.Int(row, "weight"))));
            foreach (Dictionary<string, string> row in rows)
                if ((roll -= Goods.Int(row, "weight")) < 0) return row;
            return rows.FirstOrDefault();
        }

        // A lucky prop by weight, another than the one drawn for, if there is another.
        int NextProp(int current)
        {
            List<Dictionary<string, string>> props = Tables.Rows("luckyPropsTemplateVODataCenter");
            List<Dictionary<string, string>> others = props.FindAll(row => Goods.Int(row, "ID") != current);
            return Goods.Int(Weighted(others.Count > 0 ? others : props), "ID");
        }
    }
}
