// Stand-in for the game's servers: what the cash red packets keep of a role: its level red packet's code.
namespace ServerStandIn
{
    public partial class RoleState
    {
        public string FeeCode = string.Empty;
    }

    // A charge red packet in the world chat: its shares (diamonds) and who grabbed them.
    public class ChargeFeePacket
    {
        public long Key;
        public long Created;
        public readonly System.Collections.Generic.List<int> Shares = new System.Collections.Generic.List<int>();
        public readonly System.Collections.Generic.List<ChargeFeeRewardBean> Robbed = new System.Collections.Generic.List<ChargeFeeRewardBean>();
    }
}
