// Stand-in for the game's servers: gift codes (CDK). Each code the operators handed out gives its rewards once to a
// role; the answer's cdkCode is the client's CDKError<n> text: 1 redeemed, 2 no such code, 3 already redeemed.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public class CdkArea : Area
    {
        public const int Redeemed = 1, NoSuchCode = 2, AlreadyRedeemed = 3;

        public static readonly Dictionary<string, RewardData[]> Codes = new Dictionary<string, RewardData[]>(StringComparer.OrdinalIgnoreCase)
        {
            ["WELCOME2025"] = new[] { RoleState.Reward(EItemType.Diamond, 0, 100), RoleState.Reward(EItemType.Silver, 0, 20000) },
            // Ornaments to wear, strengthen (with the exp vases) and refine (with the refining stones): a purple one of each kind
            // (the grade refining starts at) to Lv.5 and refined once, the ornament masters.
            ["ORNAMENTS2025"] = new[]
            {
                RoleState.Reward(EItemType.ornaments, 1301, 1), RoleState.Reward(EItemType.ornaments, 1302, 1), RoleState.Reward(EItemType.ornaments, 1101, 2),
                RoleState.Reward(EItemType.ornaments, 1102, 1), RoleState.Reward(EItemType.ornaments, 1701, 10), RoleState.Reward(EItemType.NormalItem, 55, 4)
            },
            // Hero souls for the mystery shop and honours for the arena's shop.
            ["MERCHANT2025"] = new[] { RoleState.Reward(EItemType.herosoul, 0, 2000), RoleState.Reward(EItemType.Honor, 0, 600) },
            // A club's founding price (ClubConstantTemplateVO createMoney).
            ["FOUNDER2025"] = new[] { RoleState.Reward(EItemType.Diamond, 0, 500) },
            ["GROWUP25"] = new[] { RoleState.Reward(EItemType.PlayerExp, 0, 490000) },
            // With STARTER2025, from level 25 to 35.
            ["GROWUP35"] = new[] { RoleState.Reward(EItemType.PlayerExp, 0, 878500) },
            // Hero exp, hero fragments (a star of 1001, the hero 1101 composed), blue universal fragments, recruit tokens.
            ["HEROES2025"] = new[] { RoleState.Reward(EItemType.HeroExp, 0, 3000), RoleState.Reward(EItemType.HeroDebris, 100101, 5), RoleState.Reward(EItemType.HeroDebris, 110101, 20), RoleState.Reward(EItemType.NormalItem, 32, 3),
                RoleState.Reward(EItemType.NormalItem, 7, 10) },
            // A set of bronze equipment, a black-iron sword, the fragments of a second helmet and refining stones (the four
            // bronze pieces worn refined full and a grade up: the refine master).
            ["ARMORY2025"] = new[]
            {
                RoleState.Reward(EItemType.EquipmentAndDebris, 20101, 1), RoleState.Reward(EItemType.EquipmentAndDebris, 20102, 1), RoleState.Reward(EItemType.EquipmentAndDebris, 20103, 1),
                RoleState.Reward(EItemType.EquipmentAndDebris, 20104, 1), RoleState.Reward(EItemType.EquipmentAndDebris, 30101, 1), RoleState.Reward(EItemType.EquipmentAndDebris, 120102, 10),
                RoleState.Reward(EItemType.NormalItem, 41, 250)
            },
            ["STARTER2025"] = new[]
            {
                RoleState.Reward(EItemType.PlayerExp, 0, 490000), RoleState.Reward(EItemType.NormalItem, 30003, 1), RoleState.Reward(EItemType.NormalItem, 30004, 5),
                RoleState.Reward(EItemType.NormalItem, 30007, 2), RoleState.Reward(EItemType.NormalItem, 50, 1), RoleState.Reward(EItemType.flag, 1001, 4)
            },
        };

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Draw_Cdk, call =>
            {
                string code = call.Reader.readUTF().Trim();
                int result = !Codes.TryGetValue(code, out RewardData[] rewards) ? NoSuchCode : !call.Role.RedeemedCodes.Add(code.ToUpperInvariant()) ? AlreadyRedeemed : Redeemed;
                call.Reply(NetMessageType.GC_Draw_Cdk, new GC_Draw_Cdk_Msg { feedback = 1000, cdkCode = result }.Write);
                if (result == Redeemed) call.Role.Grant(call, new List<RewardData>(rewards));
            });
        }
    }
}
