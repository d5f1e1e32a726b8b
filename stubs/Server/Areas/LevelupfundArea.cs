// Stand-in for the game's servers: the growth fund (GrowthFundTemplateVO 1). A role of its VIP level buys it once for
// its price in diamonds; then each tier's diamonds are taken once, from the tier's level on. The count of buyers is the
// server's roles that bought it.
using System.Collections.Generic;

namespace ServerStandIn
{
    public class LevelupfundArea : Area
    {
        public const int DiamondNotEnough = -4604, VipTooLow = -4605, FundActive = -4606, FundNotActive = -4607, LevelTooLow = -4608, TierTaken = -4609;
        static readonly Dictionary<StandIn, int> buyers = new Dictionary<StandIn, int>();

        public override void Register(StandIn server)
        {
            buyers[server] = 0;
            server.On(NetMessageType.CG_Show_LevelUpFund, call =>
            {
                GC_Show_LevelUpFund_Msg show = new GC_Show_LevelUpFund_Msg { feedback = 1000, isActive = call.Role.FundActive ? 1 : 0, activeCount = buyers[call.Server] };
                foreach (int lv in call.Role.FundTaken) show.fundRewardList.Add(new FundRewardInfo { lv = lv });
                call.Reply(NetMessageType.GC_Show_LevelUpFund, show.Write);
            });
            server.On(NetMessageType.CG_Active_LevelUpFund, call =>
            {
                RoleState role = call.Role;
                Dictionary<string, string> fund = Goods.Row("GrowthFundTemplateVODataCenter", "ID", 1);
                int feedback = role.FundActive ? FundActive : role.VipLv < Goods.Int(fund, "vipLv") ? VipTooLow
                    : !Goods.Pay(call, (int)EItemType.Diamond, 0, Goods.Int(fund, "buy")) ? DiamondNotEnough : 1000;
                if (feedback == 1000)
                {
                    role.FundActive = true;
                    buyers[call.Server]++;
                }
                call.Reply(NetMessageType.GC_Active_LevelUpFund, new GC_Active_LevelUpFund_Msg { feedback = feedback, isActive = role.FundActive ? 1 : 0, activeCount = buyers[call.Server] }.Write);
            });
            server.On(NetMessageType.CG_Award_LevelUpFund, call =>
            {
                int lv = call.Reader.readInt();
                RoleState role = call.Role;
                Dictionary<string, string> fund = Goods.Row("GrowthFundTemplateVODataCenter", "ID", 1);
                int tier = 1;
                while (tier <= 11 && Goods.Int(fund, "receiveLv" + tier) != lv) tier++;
                int feedback = !role.FundActive ? FundNotActive : tier > 11 || role.Lv < lv ? LevelTooLow : role.FundTaken.Contains(lv) ? TierTaken : 1000;
                if (feedback == 1000)
                {
                    role.FundTaken.Add(lv);
                    TaskArea.Give(call, new List<RewardData> { new RewardData { rewardKind = (int)EItemType.Diamond, rewardCount = Goods.Int(fund, "goldIngot" + tier) } });
                }
                call.Reply(NetMessageType.GC_Award_LevelUpFund, new GC_Award_LevelUpFund_Msg { feedback = feedback, fundRewardInfo = new FundRewardInfo { lv = lv } }.Write);
            });
        }
    }
}
