// Stand-in for the game's servers: what the charge server keeps of a role: its orders (an order is paid only when the
// payment platform says so: here, only a test's own call sets Paid), its VIP points, its first-recharge state (1 not
// charged, 2 gift not taken, 3 taken), the packs it has bought, its month cards, its VIP daily gift and growth fund,
// and what it charged on each day.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public int VipIntegral;
        public int FirstCharge = 1;
        public readonly Dictionary<long, ChargeOrder> Orders = new Dictionary<long, ChargeOrder>();
        public readonly HashSet<int> PacksBought = new HashSet<int>();
        // ChargeTemplateVO.statusID of a card → the card.
        public readonly Dictionary<int, MonthCard> MonthCards = new Dictionary<int, MonthCard>();
        public DateTime VipGiftDay;
        public bool FundActive;
        public readonly HashSet<int> FundTaken = new HashSet<int>();
        public readonly List<KeyValuePair<DateTime, int>> Charged = new List<KeyValuePair<DateTime, int>>();
    }

    public class ChargeOrder
    {
        public int ChargeId;
        public bool Paid;
        public bool Credited;
    }

    public class MonthCard
    {
        public DateTime Until;
        public DateTime Taken;

        public int LeftDays => Math.Max(0, (Until - RoleState.Today).Days);

        public MonthCardInfo Info(int rechargeId) => new MonthCardInfo
        {
            rechargeId = rechargeId, leftDays = LeftDays,
            status = (int)(LeftDays == 0 ? EmMonthCardStatus.NOT_BUY : Taken == RoleState.Today ? EmMonthCardStatus.ALREADY_GET : EmMonthCardStatus.NOT_GET)
        };
    }
}
