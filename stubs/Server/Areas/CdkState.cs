// Stand-in for the game's servers: the gift codes a role has redeemed, and granting a role rewards: the goods (the bag's
// Goods), beast souls, the exp (GainExp), then the rewards shown in the reward panel (GC_Sys_Reward).
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public readonly HashSet<string> RedeemedCodes = new HashSet<string>();

        public void Grant(Call call, List<RewardData> rewards)
        {
            int exp = 0;
            foreach (RewardData reward in rewards)
                if (reward.rewardKind == (int)EItemType.PlayerExp) exp += reward.rewardCount;
                else if (reward.rewardKind == (int)EItemType.flag) GiveSouls(call, reward.rewardId, reward.rewardCount);
                else Goods.Give(call, reward.rewardKind, reward.rewardId, reward.rewardCount);
            if (exp > 0) GainExp(call, exp);
            call.Reply(NetMessageType.GC_Sys_Reward, new GC_Sys_Reward_Msg { feedback = 1000, rewardList = rewards }.Write);
        }

        public static RewardData Reward(EItemType kind, int id, int count) => new RewardData { rewardKind = (int)kind, rewardId = id, rewardCount = count };
    }
}
