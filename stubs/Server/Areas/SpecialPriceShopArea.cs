// Stand-in for the game's servers: the special-price shops (OnSaleShopTemplateVO by shopType: 1 the normal one, 2 the
// club's). A sale period lasts constantTemplateVO.onSaleShopTime minutes from midnight; in each, every good of the shop
// has its stock for all roles together, and each role may buy it once, for its price in its coin.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public class SpecialPriceShopArea : Area
    {
        public const int SoldOut = -1723;
        // (period, good) → stock left, for all roles.
        readonly Dictionary<(long, int), int> stock = new Dictionary<(long, int), int>();

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Show_SpecialPriceShop, call => Show(call, call.Reader.readInt()));
            server.On(NetMessageType.CG_Refresh_SpecialPriceShop, call => Show(call, call.Reader.readInt()));
            server.On(NetMessageType.CG_Buy_SpecialPriceShop, call =>
            {
                int shopId = call.Reader.readInt(), shopType = call.Reader.readInt();
                Dictionary<string, string> good = Goods.Row("OnSaleShopTemplateVODataCenter", "ID", shopId);
                SpecialPriceShopInfo info = good == null || Goods.Int(good, "shopType") != shopType ? null : Info(call.Role, good);
                int feedback = info == null ? MallArea.NoSuchGood : info.isBuy > 0 ? MysteryShopArea.AlreadyBought : info.count <= 0 ? SoldOut
                    : !Goods.Pay(call, Goods.Int(good, "coinType"), 0, Goods.Int(good, "price")) ? MallArea.CoinNotEnough : 1000;
                if (feedback == 1000)
                {
                    stock[(Period(), shopId)]--;
                    call.Role.SpecialPriceBought.Add(shopId);
                    Goods.Give(call, Goods.Int(good, "itemType"), Goods.Int(good, "itemID"), Goods.Int(good, "theNumber"));
                    info = Info(call.Role, good);
                }
                call.Reply(NetMessageType.GC_Buy_SpecialPriceShop, new GC_Buy_SpecialPriceShop_Msg
                {
                    feedback = feedback, shopType = shopType, specialPriceShopInfo = info ?? new SpecialPriceShopInfo { shopId = shopId }
                }.Write);
            });
        }

        static long PeriodLength() => Math.Max(1, Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], "onSaleShopTime")) * 60000L;

        static long Now() => StandIn.Now.LocalDateTime.Ticks / TimeSpan.TicksPerMillisecond;

        static long Period() => Now() / PeriodLength();

        SpecialPriceShopInfo Info(RoleState role, Dictionary<string, string> good)
        {
            long period = Period();
            if (role.SpecialPricePeriod != period)
            {
                role.SpecialPricePeriod = period;
                role.SpecialPriceBought.Clear();
            }
            int id = Goods.Int(good, "ID");
            if (!stock.TryGetValue((period, id), out int left)) stock[(period, id)] = left = Goods.Int(good, "stock");
            return new SpecialPriceShopInfo { shopId = id, count = left, isBuy = role.SpecialPriceBought.Contains(id) ? 1 : 0 };
        }

        void Show(Call call, int shopType)
        {
            GC_Show_SpecialPriceShop_Msg show = new GC_Show_SpecialPriceShop_Msg
            {
                feedback = 1000, shopType = shopType, reFreshcdTime = PeriodLength() - Now() % PeriodLength()
            };
            foreach (Dictionary<string, string> good in Tables.Rows("OnSaleShopTemplateVODataCenter"))
                if (Goods.Int(good, "shopType") == shopType) show.specialPriceShopInfoList.Add(Info(call.Role, good));
            call.Reply(NetMessageType.GC_Show_SpecialPriceShop, show.Write);
        }
    }
}
