// Stand-in for the game's servers: the club red packets: of a club the packets its members sent and today's club
// packets (ClubTemplateVO clubFee1..3 of its level), each with the shares taken; of a role its sends and grabs today and
// what it grabbed.
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class RedPacket
    {
        public long Key;
        public int FeeId;
        public RoleState Sender;
        public readonly List<(RoleState role, int count)> Taken = new List<(RoleState, int)>();

        public Dictionary<string, string> Fee => Goods.Row("ClubFeeTemplateVODataCenter", "feeID", FeeId);
        public bool TakenBy(RoleState role) => Taken.Exists(t => t.role == role);
        public string Luckiest => Taken.Count == 0 ? string.Empty : Taken.OrderByDescending(t => t.count).First().role.Name;
    }

    public partial class Club
    {
        public readonly List<RedPacket> SentPackets = new List<RedPacket>();
        public readonly List<RedPacket> ClubPackets = new List<RedPacket>();
        public long NextPacketKey = 1;
    }

    public partial class RoleState
    {
        public int PacketsSent;
        public int PacketDiamondsSent;
        public int PacketsGrabbed;
        public int PacketDiamondsGrabbed;
        public readonly List<MyGiftInfoBean> PacketsGot = new List<MyGiftInfoBean>();
    }
}
