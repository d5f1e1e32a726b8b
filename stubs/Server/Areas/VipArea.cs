// Stand-in for the game's servers: the VIP daily gift: once a day the role takes the gift of its VIP level
// (VipPrivilegeTemplateVO.vipDailyGift, an item whose gift is given).
namespace ServerStandIn
{
    public class VipArea : Area
    {
        public const int GiftTaken = -4602;

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Show_VipDailyGift, call =>
                call.Reply(NetMessageType.GC_Show_VipDailyGift, new GC_Show_VipDailyGift_Msg { feedback = 1000, isDraw = (byte)(call.Role.VipGiftDay == RoleState.Today ? 1 : 0) }.Write));
            server.On(NetMessageType.CG_Draw_VipDailyGift, call =>
            {
                RoleState role = call.Role;
                int item = Goods.Int(Goods.Row("VipPrivilegeTemplateVODataCenter", "vipLv", role.VipLv), "vipDailyGift");
                if (role.VipGiftDay == RoleState.Today || item == 0)
                {
                    call.Reply(NetMessageType.GC_Draw_VipDailyGift, new GC_Draw_VipDailyGift_Msg { feedback = GiftTaken }.Write);
                    return;
                }
                role.VipGiftDay = RoleState.Today;
                TaskArea.Give(call, Goods.Gift(Goods.Int(Goods.Row("ItemTemplateVODataCenter", "itmeID", item), "useID"), 1));
                call.Reply(NetMessageType.GC_Draw_VipDailyGift, new GC_Draw_VipDailyGift_Msg { feedback = 1000, isDraw = 1 }.Write);
            });
        }
    }
}
