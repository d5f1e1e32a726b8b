// Stand-in for the game's servers: cash red packets. The level red packet gives each role of LevelForCode or more a cash
// code once, while the server's Codes last. A recharge gives its role the cash code of the recharge (shown at once) and
// puts a charge red packet into the world chat: DiamondsPerYuan diamonds a yuan in Shares random shares, each role
// grabbing one once; when all are grabbed the biggest is the best, and a role that grabbed one may thank the sender once.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public class ChargefeeArea : Area
    {
        public const int NoPacket = -4901, PacketEmpty = -4902, AlreadyRobbed = -4903, NotRobbed = -4904;
        public const int LevelForCode = 1, Codes = 100, CodeYuan = 5, Shares = 5, DiamondsPerYuan = 10;
        static readonly Dictionary<StandIn, List<RoleState>> coded = new Dictionary<StandIn, List<RoleState>>();
        static readonly Dictionary<long, ChargeFeePacket> packets = new Dictionary<long, ChargeFeePacket>();
        static readonly Random random = new Random();
        static long lastKey;

        public override void Register(StandIn server)
        {
            coded[server] = new List<RoleState>();
            server.Loading.Add(LevelInfo);
            server.On(NetMessageType.CG_FeeLv_Info, call =>
            {
                RoleState role = call.Role;
                if (role.FeeCode.Length == 0 && role.Lv >= LevelForCode && coded[call.Server].Count < Codes)
                {
                    role.FeeCode = Guid.NewGuid().ToString("N").Substring(0, 12).ToUpperInvariant();
                    coded[call.Server].Add(role);
                }
                LevelInfo(call);
            });
            server.On(NetMessageType.CG_Show_ChargeFee, call =>
            {
                ChargeFeePacket packet = Packet(call.Reader.readLong());
                bool canRob = packet != null && packet.Robbed.Count < packet.Shares.Count && !packet.Robbed.Exists(r => r.uid == call.Role.Key);
                call.Reply(NetMessageType.GC_Show_ChargeFee, new GC_Show_ChargeFee_Msg { feedback = packet == null ? NoPacket : 1000, chargeFeeRobState = canRob ? 1 : 0 }.Write);
            });
            server.On(NetMessageType.CG_Rob_ChargeFee, call =>
            {
                ChargeFeePacket packet = Packet(call.Reader.readLong());
                int oper = call.Reader.readInt();
                RoleState role = call.Role;
                int feedback = packet == null ? NoPacket : oper != 1 ? 1000 : packet.Robbed.Exists(r => r.uid == role.Key) ? AlreadyRobbed
                    : packet.Robbed.Count == packet.Shares.Count ? PacketEmpty : 1000;
                if (feedback == 1000 && oper == 1)
                {
                    int share = packet.Shares[packet.Robbed.Count];
                    packet.Robbed.Add(new ChargeFeeRewardBean
                    {
                        uid = role.Key, roleName = role.Name, headIcon = role.Image, vipLv = role.VipLv, itemType = (int)EItemType.Diamond, itemNum = share,
                        robTime = StandIn.Now.ToUnixTimeMilliseconds()
                    });
                    Goods.Give(call, (int)EItemType.Diamond, 0, share);
                    if (packet.Robbed.Count == packet.Shares.Count)
                    {
                        ChargeFeeRewardBean best = packet.Robbed[0];
                        foreach (ChargeFeeRewardBean robbed in packet.Robbed) if (robbed.itemNum > best.itemNum) best = robbed;
                        best.robBest = 1;
                    }
                }
                GC_Rob_ChargeFee_Msg result = new GC_Rob_ChargeFee_Msg { feedback = feedback };
                if (packet != null)
                {
                    result.chargeFeeCount = packet.Shares.Count;
                    result.robCount = packet.Robbed.Count;
                    result.robCostTime = packet.Robbed.Count == packet.Shares.Count ? (int)(packet.Robbed[packet.Robbed.Count - 1].robTime - packet.Created) : 0;
                    result.chargeFeeRewardList.AddRange(packet.Robbed);
                }
                call.Reply(NetMessageType.GC_Rob_ChargeFee, result.Write);
            });
            server.On(NetMessageType.CG_Click_Best_ChargeFee, call =>
            {
                ChargeFeePacket packet = Packet(call.Reader.readLong());
                string thanks = call.Reader.readUTF();
                ChargeFeeRewardBean mine = packet?.Robbed.Find(r => r.uid == call.Role.Key);
                if (mine == null || mine.clickBest == 1) { Goods.Refuse(call, mine == null ? NotRobbed : AlreadyRobbed); return; }
                mine.clickBest = 1;
                lock (BroadcastState.Chat)
                    BroadcastState.Chat.Add(new WorldOut { uid = call.Role.Key, name = call.Role.Name, vip = call.Role.VipLv, image = call.Role.Image, content = thanks, msgtype = (int)EmTalkMsgType.World });
                call.Reply(NetMessageType.GC_Click_Best_ChargeFee, new GC_Click_Best_ChargeFee_Msg { feedback = 1000 }.Write);
            });
        }

        static ChargeFeePacket Packet(long key)
        {
            lock (packets) return packets.TryGetValue(key, out ChargeFeePacket packet) ? packet : null;
        }

        static void LevelInfo(Call call)
        {
            GC_FeeLv_Info_Msg info = new GC_FeeLv_Info_Msg
            {
                feedback = 1000, isOpen = 1, feeRoleNum = Codes - coded[call.Server].Count, feeLvOverTime = 0, feeCode = call.Role.FeeCode
            };
            foreach (RoleState role in coded[call.Server]) info.roleFeeLvList.Add(new RoleFeeLvBean { feeRoleName = role.Name, feeRoleCast = CodeYuan * 100 });
            call.Reply(NetMessageType.GC_FeeLv_Info, info.Write);
        }

        // A recharge of that many yuan: its red packet, put into the world chat.
        public static void Charged(Call call, float yuan)
        {
            ChargeFeePacket packet = new ChargeFeePacket { Key = System.Threading.Interlocked.Increment(ref lastKey), Created = StandIn.Now.ToUnixTimeMilliseconds() };
            int left = (int)(yuan * DiamondsPerYuan);
            for (int i = Shares; i > 1; i--)
            {
                int share = Math.Max(1, random.Next(1, 2 * left / i + 1));
                packet.Shares.Add(share);
                left -= share;
            }
            packet.Shares.Add(Math.Max(1, left));
            lock (packets) packets.Add(packet.Key, packet);
            RoleState role = call.Role;
            call.Reply(NetMessageType.GC_FeeRmb_Info, new GC_FeeRmb_Info_Msg
            {
                feedback = 1000, feeCode = Guid.NewGuid().ToString("N").Substring(0, 12).ToUpperInvariant(), uid = role.Key, headIcon = role.Image, lv = role.Lv,
                vipLv = role.VipLv, roleName = role.Name
            }.Write);
            lock (BroadcastState.Chat)
                BroadcastState.Chat.Add(new WorldOut
                {
                    uid = call.Role.Key, name = call.Role.Name, vip = call.Role.VipLv, image = call.Role.Image, content = string.Empty, msgtype = (int)EmTalkMsgType.RedPacket, giftKey = packet.Key
                });
        }
    }
}
