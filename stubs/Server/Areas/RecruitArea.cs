// Stand-in for the game's servers: the recruit server (JuXianTai). Each recruit is a PubFreeTemplateVO row: its pool
// (recruitType), its price (itmeNum of an item, else useDiamond diamonds), its free draw every freeCD seconds, and the
// goods each draw adds (rewardItem*). A draw is a hero of the pool (RecruityPreviewTemplateVO); a hero the role owns
// already comes as half the fragments that compose it. Ten-draw recruits (Junior10, Senior10, Top10, LimitRecruitTen)
// draw ten times; Top recruits need the VIP privilege puBrecruit, as the client checks.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class RecruitArea : Area
    {
        public const int NotFree = -2301, RecruitPriceShort = -2302, RecruitVipLow = -2303, NoSuchRecruit = -2304;
        static readonly EmRecruitType[] tens = { EmRecruitType.Junior10, EmRecruitType.Senior10, EmRecruitType.Top10, EmRecruitType.LimitRecruitTen };
        readonly Random random = new Random();

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Show_Recruit, Show);
            // type 1: the free draw; 0: paid.
            server.On(NetMessageType.CG_Hero_Recruit, call =>
            {
                RoleState role = call.Role;
                int recruitId = call.Reader.readInt(), type = call.Reader.readInt();
                Dictionary<string, string> pub = HeroRules.Row("PubFreeTemplateVODataCenter", "ID", recruitId);
                long now = StandIn.Now.ToUnixTimeMilliseconds();
                int itemType = HeroRules.Int(pub, "itmeType"), itemId = HeroRules.Int(pub, "itmeID"), itemNum = HeroRules.Int(pub, "itmeNum"), diamonds = HeroRules.Int(pub, "useDiamond");
                bool byItem = Goods.Owned(role, itemType, itemId) >= itemNum;
                int code = pub == null ? NoSuchRecruit
                    : (recruitId == (int)EmRecruitType.Top || recruitId == (int)EmRecruitType.Top10) && HeroRules.Int(HeroRules.Row("VipPrivilegeTemplateVODataCenter", "vipLv", role.VipLv), "puBrecruit") != 1 ? RecruitVipLow
                    : type == 1 ? (HeroRules.Int(pub, "freeCD") <= 0 || role.FreeAgain.TryGetValue(recruitId, out long free) && free > now ? NotFree : 1000)
                    : !byItem && (diamonds <= 0 || role.Diamond < diamonds) ? RecruitPriceShort : 1000;
                if (code != 1000)
                {
                    call.Reply(NetMessageType.GC_Hero_Recruit, new GC_Hero_Recruit_Msg { feedback = code }.Write);
                    return;
                }
                if (type == 1) role.FreeAgain[recruitId] = now + HeroRules.Int(pub, "freeCD") * 1000L;
                else if (byItem) Goods.Give(call, itemType, itemId, -itemNum);
                else Goods.Give(call, (int)EItemType.Diamond, 0, -diamonds);
                int pool = HeroRules.Int(pub, "recruitType");
                List<int> heroes = Tables.Rows("RecruityPreviewTemplateVODataCenter").Where(row => HeroRules.Int(row, "recruitType") == pool).Select(row => HeroRules.Int(row, "heroId")).ToList();
                GC_Hero_Recruit_Msg result = new GC_Hero_Recruit_Msg { feedback = 1000 };
                int times = tens.Contains((EmRecruitType)recruitId) ? 10 : 1;
                for (int i = 0; i < times && heroes.Count > 0; i++)
                {
                    int heroId = heroes[random.Next(heroes.Count)];
                    if (role.OwnsHero(heroId))
                    {
                        int fragmentId = HeroRules.Int(HeroRules.Template(heroId), "fragmentID");
                        int count = Math.Max(HeroRules.Int(HeroRules.Row("HeroFragmentTemplateVODataCenter", "heroID", fragmentId), "synthesis") / 2, 1);
                        HeronewArea.SendFragmentChanges(call, role.AddFragments(fragmentId, count));
                        result.recruitHeroList.Add(new RecruitHeroInfo { isFragment = 0, heroId = fragmentId, count = count });
                    }
                    else
                    {
                        HeronewArea.GiveHero(call, heroId);
                        BroadcastState.Trigger(1, heroId, role, "$" + HeroRules.Template(heroId)["nameType"]);
                        result.recruitHeroList.Add(new RecruitHeroInfo { isFragment = 1, heroId = heroId, count = 1 });
                    }
                    if (HeroRules.Int(pub, "rewardItemNum") > 0) Goods.Give(call, HeroRules.Int(pub, "rewardItemType"), HeroRules.Int(pub, "rewardItemID"), HeroRules.Int(pub, "rewardItemNum"));
                }
                role.Draws[pool] = role.Draws.GetValueOrDefault(pool) + times;
                Show(call);
                ActivityLimitRecruitArea.Drew(call, recruitId, times);
                call.Reply(NetMessageType.GC_Hero_Recruit, result.Write);
            });
        }

        // Each recruit's free time, and the draws of the three pools.
        static void Show(Call call)
        {
            RoleState role = call.Role;
            long now = StandIn.Now.ToUnixTimeMilliseconds();
            GC_Show_Recruit_Msg show = new GC_Show_Recruit_Msg
            {
                feedback = 1000, pubGeneralCount = role.Draws.GetValueOrDefault(1), pubMiddleCount = role.Draws.GetValueOrDefault(2), pubSpecialCount = role.Draws.GetValueOrDefault(3)
            };
            foreach (Dictionary<string, string> pub in Tables.Rows("PubFreeTemplateVODataCenter"))
            {
                int id = HeroRules.Int(pub, "ID");
                show.recruitList.Add(new RecruitInfo { recruitId = id, freeCdTime = Math.Max(role.FreeAgain.GetValueOrDefault(id) - now, 0) });
            }
            call.Reply(NetMessageType.GC_Show_Recruit, show.Write);
        }
    }
}
