// Stand-in for the game's servers: the club red packets (ClubGiftCGMessage). A member sends a packet of
// ClubFeeTemplateVO (types 4 to 6) for its cost in diamonds, gets the row's rewards and gives the club its exp; members
// grab its feeNum shares of feeRewardNum goods, each share minRatio to maxRatio percent of an even one (the last takes
// what is left), once per packet and getFeeLimit times a day; the club's own packets are grabbed alike once the club
// reaches their openLevel. The rankings count the diamonds members sent and grabbed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    /// <summary>
    /// Packets are kept on the Club in two lists: SentPackets holds members' packets, and
    /// ClubPackets holds those Enter makes from the level's clubFee1 to clubFee3 columns. Both take
    /// their keys from the club's NextPacketKey counter. Find searches both lists for the key whose
    /// fee row has the requested feeType. Mine reads the club id before the handler reads its own
    /// fields. A grab takes the remainder divided by the shares still open, times a random percent
    /// between minRatio and maxRatio, divided by 100. The result is kept between 1 and what is
    /// left, and the last share takes all that remains. For example, 100 goods left over 4 shares
    /// at a roll of 80 gives 100/4=25, then 25*80/100=20. The per-role counts and diamond sums kept
    /// here feed the send and grab rankings.
    /// </summary>
    public class ClubGiftArea : Area
    {
        public const int RoleType = 0;
        public const int NoSendTimes = -5301, NoGetTimes = -5302, AlreadyGot = -5303, AllGone = -5304, NoSuchPacket = -5305, VipShort = -5306, ClubLevelShort = -5307;
        const int Delete = 0, Update = 1;
        static readonly Random random = new Random();

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_SendClubGift, call =>
            {
                Club club = Mine(call);
                int feeId = call.Reader.readInt();
                if (club == null) return;
                RoleState role = call.Role;
                Dictionary<string, string> fee = Goods.Row("ClubFeeTemplateVODataCenter", "feeID", feeId);
                int type = Goods.Int(fee, "feeType");
                if (type < 4 || type > 6) { Goods.Refuse(call, NoSuchPacket); return; }
                if (role.PacketsSent >= Goods.Int(ClubWorld.Constants, "sendFeeLimit")) { Goods.Refuse(call, NoSendTimes); return; }
                if (role.VipLv < Goods.Int(fee, "vipLevel")) { Goods.Refuse(call, VipShort); return; }
                if (club.Lv < Goods.Int(fee, "openLevel")) { Goods.Refuse(call, ClubLevelShort); return; }
                int cost = Goods.Int(fee, "costNum");
                if (!Goods.Pay(call, (int)EItemType.Diamond, 0, cost)) { Goods.Refuse(call, ClubArea.NoDiamond); return; }
                role.PacketsSent++;
                role.PacketDiamondsSent += cost;
                Club.Give(call, Club.Rewards(fee, 2), false);
                club.GainExp(Goods.Int(fee, "clubexp"));
                RedPacket packet = new RedPacket { Key = club.NextPacketKey++, FeeId = feeId, Sender = role };
                club.SentPackets.Add(packet);
                call.Reply(NetMessageType.GC_SendClubGift, new GC_SendClubGift_Msg { feedback = 1000, sendTimes = role.PacketsSent }.Write);
                call.Reply(NetMessageType.GC_Update_GetClubGift, new GC_Update_GetClubGift_Msg { feedback = 1000, operType = Update, roleGiftInfoList = { RoleGift(packet, role) } }.Write);
                call.Reply(NetMessageType.GC_Update_Club_Info, new GC_Update_Club_Info_Msg { feedback = 1000, clubInfo = club.PublicInfo() }.Write);
            });
            server.On(NetMessageType.CG_GetClubGift, call =>
            {
                Club club = Mine(call);
                long key = call.Reader.readLong();
                int type = call.Reader.readInt();
                if (club == null) return;
                RoleState role = call.Role;
                RedPacket packet = Find(club, key, type);
                if (packet == null) { Goods.Refuse(call, NoSuchPacket); return; }
                Dictionary<string, string> fee = packet.Fee;
                int shares = Goods.Int(fee, "feeNum");
                if (club.Lv < Goods.Int(fee, "openLevel")) { Goods.Refuse(call, ClubLevelShort); return; }
                if (packet.TakenBy(role)) { Goods.Refuse(call, AlreadyGot); return; }
                if (packet.Taken.Count >= shares) { Goods.Refuse(call, AllGone); return; }
                if (role.PacketsGrabbed >= Goods.Int(ClubWorld.Constants, "getFeeLimit")) { Goods.Refuse(call, NoGetTimes); return; }
                int left = Goods.Int(fee, "feeRewardNum") - packet.Taken.Sum(t => t.count), sharesLeft = shares - packet.Taken.Count;
                int count = sharesLeft == 1 ? left
                    : Math.Min(left, Math.Max(1, left / sharesLeft * random.Next(Goods.Int(fee, "minRatio"), Goods.Int(fee, "maxRatio") + 1) / 100));
                packet.Taken.Add((role, count));
                role.PacketsGrabbed++;
                RewardData reward = new RewardData { rewardKind = Goods.Int(fee, "feeRewardType"), rewardId = Goods.Int(fee, "feeRewardID"), rewardCount = count };
                if (reward.rewardKind == (int)EItemType.Diamond) role.PacketDiamondsGrabbed += count;
                Goods.Give(call, reward.rewardKind, reward.rewardId, reward.rewardCount);
                MyGiftInfoBean got = new MyGiftInfoBean { giftRoleName = packet.Sender?.Name ?? club.Name, itemType = reward.rewardKind, itemId = reward.rewardId, itemCount = count };
                role.PacketsGot.Insert(0, got);
                call.Reply(NetMessageType.GC_GetClubGift, new GC_GetClubGift_Msg { feedback = 1000, getTimes = role.PacketsGrabbed, reward = reward }.Write);
                call.Reply(NetMessageType.GC_Update_MyGetClubGift, new GC_Update_MyGetClubGift_Msg { feedback = 1000, clubGiftInfoList = { got } }.Write);
                if (packet.Sender != null)
                    call.Reply(NetMessageType.GC_Update_GetClubGift, new GC_Update_GetClubGift_Msg { feedback = 1000, operType = Update, roleGiftInfoList = { RoleGift(packet, role) } }.Write);
                else
                    call.Reply(NetMessageType.GC_Update_ClubGiftInfo, new GC_Update_ClubGiftInfo_Msg { feedback = 1000, operType = Update, myGiftInfoList = { ClubGift(packet, role) } }.Write);
            });
            server.On(NetMessageType.CG_Show_GiftRewardInfo, call =>
            {
                Club club = Mine(call);
                RedPacket packet = club == null ? null : Find(club, call.Reader.readLong(), call.Reader.readInt());
                if (club == null) return;
                if (packet == null) { Goods.Refuse(call, NoSuchPacket); return; }
                GC_Show_GiftRewardInfo_Msg info = new GC_Show_GiftRewardInfo_Msg { feedback = 1000 };
                Dictionary<string, string> fee = packet.Fee;
                foreach ((RoleState r, int count) in packet.Taken)
                    info.clubGiftRewardList.Add(new ClubGiftRewardBean
                    {
                        uid = r.Key, headIcon = r.Image, lv = r.Lv, vipLv = r.VipLv, roleName = r.Name, itemType = Goods.Int(fee, "feeRewardType"), itemId = Goods.Int(fee, "feeRewardID"), itemNum = count
                    });
                call.Reply(NetMessageType.GC_Show_GiftRewardInfo, info.Write);
            });
            server.On(NetMessageType.CG_Show_RoleSendGiftRank, call =>
            {
                Club club = Mine(call);
                int type = call.Reader.readInt();
                if (club == null) return;
                bool sent = type == 1;
                GC_Show_RoleSendGiftRank_Msg rank = new GC_Show_RoleSendGiftRank_Msg { feedback = 1000, rankType = type };
                int n = 0;
                foreach (RoleState m in club.Members.Where(m => (sent ? m.PacketsSent : m.PacketsGrabbed) > 0)
                             .OrderByDescending(m => sent ? m.PacketDiamondsSent : m.PacketDiamondsGrabbed).ThenByDescending(m => sent ? m.PacketsSent : m.PacketsGrabbed))
                    rank.clubGiftRankList.Add(new ClubGiftRankBean
                    {
                        uid = m.Key, rank = ++n, headIcon = m.Image, roleName = m.Name, roleLv = m.Lv, roleVipLv = m.VipLv,
                        giftNum = sent ? m.PacketsSent : m.PacketsGrabbed, diamondNum = sent ? m.PacketDiamondsSent : m.PacketDiamondsGrabbed
                    });
                call.Reply(NetMessageType.GC_Show_RoleSendGiftRank, rank.Write);
            });
        }

        // On entering the club: the role's sends and grabs, the club's packets of its level (made once) and the members'.
        public static void Enter(Call call)
        {
            RoleState role = call.Role;
            Club club = role.Club;
            Dictionary<string, string> level = club.Level;
            for (int i = 1; i <= 3; i++)
            {
                int feeId = Goods.Int(level, "clubFee" + i);
                if (feeId > 0 && !club.ClubPackets.Exists(p => p.FeeId == feeId)) club.ClubPackets.Add(new RedPacket { Key = club.NextPacketKey++, FeeId = feeId });
            }
            GC_Load_Club_Gift_Info_Msg info = new GC_Load_Club_Gift_Info_Msg
            {
                feedback = 1000, sendTimes = role.PacketsSent, getTimes = role.PacketsGrabbed, myGiftInfoList = new List<MyGiftInfoBean>(role.PacketsGot)
            };
            foreach (RedPacket p in club.ClubPackets) info.clubGiftInfoList.Add(ClubGift(p, role));
            foreach (RedPacket p in club.SentPackets) info.roleGiftInfoList.Add(RoleGift(p, role));
            call.Reply(NetMessageType.GC_Load_Club_Gift_Info, info.Write);
        }

        static RedPacket Find(Club club, long key, int type)
        {
            int feeType(RedPacket p) => Goods.Int(p.Fee, "feeType");
            return club.SentPackets.Concat(club.ClubPackets).FirstOrDefault(p => p.Key == key && feeType(p) == type);
        }

        static RoleGiftInfoBean RoleGift(RedPacket p, RoleState viewer) => new RoleGiftInfoBean
        {
            giftKey = p.Key, giftId = p.FeeId, giftRoleName = p.Sender.Name, useNum = p.Taken.Count, isGet = p.TakenBy(viewer) ? 1 : 0, giftState = 0
        };

        static ClubGiftInfoBean ClubGift(RedPacket p, RoleState viewer) => new ClubGiftInfoBean
        {
            giftKey = p.Key, giftId = p.FeeId, useNum = p.Taken.Count, MaxRoleName = p.Luckiest, isGet = p.TakenBy(viewer) ? 1 : 0
        };

        static Club Mine(Call call)
        {
            int clubId = call.Reader.readInt();
            if (call.Role.Club == null || call.Role.ClubId != clubId) { Goods.Refuse(call, ClubArea.NotInClub); return null; }
            return call.Role.Club;
        }
    }
}
