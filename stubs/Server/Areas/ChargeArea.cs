// Stand-in for the game's servers: recharges. The login server's chargeOrderServlet.py gives a role an order for a
// pack (ChargeTemplateVO by appstoreType); the client then asks the game server about its orders, and an order the
// payment platform has paid (only a test's own call marks one: billing here answers unpaid) is credited once: the
// pack's diamonds (with its first-purchase or later bonus), VIP points (10 a yuan; the VIP level of VipTemplateVO),
// the first-recharge gift made takeable, a month card's days, a charge red packet. The first-recharge gift
// (constantTemplateVO.firstRecharge, an item whose gift is given) is taken once.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public class ChargeArea : Area
    {
        public const int FirstChargeCannotDraw = -4601, VipPointsPerYuan = 10;
        static long lastOrder = 100000;

        public override void Register(StandIn server)
        {
            server.Page("chargeOrderServlet.py", page =>
            {
                RoleState role = long.TryParse(page["passportId"], out long user) ? server.FindUser(user)?.Role : null;
                if (role == null) return ((int)EmPayOrderReturnCode.CHARGEORDER_PASSPORTID_CANNOT_NULL).ToString();
                if (page["humanId"] != role.Key.ToString()) return ((int)EmPayOrderReturnCode.CHARGEORDER_HUMANID_CANNOT_NULL).ToString();
                Dictionary<string, string> pack = Tables.Rows("ChargeTemplateVODataCenter").Find(row => row["appstoreType"] == page["productId"]);
                if (pack == null) return ((int)EmPayOrderReturnCode.CHARGEORDER_PRODUCTID_CANNOT_NULL).ToString();
                long order = System.Threading.Interlocked.Increment(ref lastOrder);
                role.Orders.Add(order, new ChargeOrder { ChargeId = Goods.Int(pack, "ID") });
                return (int)EmPayOrderReturnCode.CHARGEORDER_SUCC + "&" + order;
            });
            server.Loading.Add(call =>
            {
                call.Reply(NetMessageType.GC_Charge_First, new GC_Charge_First_Msg { feedback = 1000, chargeFirst = call.Role.FirstCharge }.Write);
                GC_Charge_First_Double_Msg bought = new GC_Charge_First_Double_Msg { feedback = 1000 };
                foreach (int pack in call.Role.PacksBought) bought.chargeFirstDoubleList.Add(new ChargeFirstDoubleInfo { chargeId = pack });
                call.Reply(NetMessageType.GC_Charge_First_Double, bought.Write);
            });
            server.On(NetMessageType.CG_Open_Charge, call => { });
            server.On(NetMessageType.CG_Open_First_Charge, call => { });
            server.On(NetMessageType.CG_Charge_Info, call => call.Reply(NetMessageType.GC_Charge_Info, new GC_Charge_Info_Msg { feedback = 1000 }.Write));
            server.On(NetMessageType.CG_Check_Charge_Status, call =>
            {
                int size = call.Reader.readInt();
                GC_Check_Charge_Status_Msg status = new GC_Check_Charge_Status_Msg { feedback = 1000 };
                for (int i = 0; i < size; i++)
                {
                    ChargeNoInfo asked = new ChargeNoInfo();
                    asked.Read(call.Reader);
                    if (!call.Role.Orders.TryGetValue(asked.chargeNo, out ChargeOrder order)) continue;
                    if (order.Paid && !order.Credited) Credit(call, order);
                    status.chargeNoStateInfoList.Add(new ChargeStateInfo { chargeNo = asked.chargeNo, status = order.Credited ? 1 : 0 });
                }
                call.Reply(NetMessageType.GC_Check_Charge_Status, status.Write);
            });
            server.On(NetMessageType.CG_Charge_First_Draw, call =>
            {
                RoleState role = call.Role;
                if (role.FirstCharge != 2) { Goods.Refuse(call, FirstChargeCannotDraw); return; }
                role.FirstCharge = 3;
                int item = Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], "firstRecharge");
                TaskArea.Give(call, Goods.Gift(Goods.Int(Goods.Row("ItemTemplateVODataCenter", "itmeID", item), "useID"), 1));
                call.Reply(NetMessageType.GC_Charge_First, new GC_Charge_First_Msg { feedback = 1000, chargeFirst = role.FirstCharge }.Write);
            });
        }

        static void Credit(Call call, ChargeOrder order)
        {
            RoleState role = call.Role;
            order.Credited = true;
            Dictionary<string, string> pack = Goods.Row("ChargeTemplateVODataCenter", "ID", order.ChargeId);
            int statusId = Goods.Int(pack, "statusID"), card = Goods.Int(pack, "isMonthCard");
            int diamonds = Goods.Int(pack, "awardNum");
            if (card > 0)
            {
                if (!role.MonthCards.TryGetValue(statusId, out MonthCard monthCard)) role.MonthCards[statusId] = monthCard = new MonthCard();
                monthCard.Until = (monthCard.LeftDays > 0 ? monthCard.Until : RoleState.Today) + TimeSpan.FromDays(card == 1 ? 30 : 7);
                call.Reply(NetMessageType.GC_Update_MonthCard_Info, new GC_Update_MonthCard_Info_Msg { feedback = 1000, monthCardList = monthCard.Info(statusId) }.Write);
            }
            else
            {
                diamonds += Goods.Int(pack, role.PacksBought.Add(statusId) ? "firstGive" : "notFirstGive");
                call.Reply(NetMessageType.GC_Update_Charge_First_Double, new GC_Update_Charge_First_Double_Msg { feedback = 1000, chargeFirstDouble = new ChargeFirstDoubleInfo { chargeId = statusId } }.Write);
            }
            Goods.Give(call, (int)EItemType.Diamond, 0, diamonds);
            role.Charged.Add(new KeyValuePair<DateTime, int>(RoleState.Today, diamonds));
            role.VipIntegral += (int)(float.Parse(pack["chargeRmb"]) * VipPointsPerYuan);
            int maxVip = Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], "vip");
            foreach (Dictionary<string, string> vip in Tables.Rows("VipTemplateVODataCenter"))
                if (Goods.Int(vip, "vipIntegral") <= role.VipIntegral && Goods.Int(vip, "vipLv") <= maxVip) role.VipLv = Math.Max(role.VipLv, Goods.Int(vip, "vipLv"));
            call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = role.InfoBean() }.Write);
            if (role.FirstCharge == 1)
            {
                role.FirstCharge = 2;
                call.Reply(NetMessageType.GC_Charge_First, new GC_Charge_First_Msg { feedback = 1000, chargeFirst = role.FirstCharge }.Write);
            }
            ChargefeeArea.Charged(call, float.Parse(pack["chargeRmb"]));
        }
    }
}
