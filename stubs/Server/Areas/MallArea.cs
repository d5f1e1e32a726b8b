// Stand-in for the game's servers: the mall (the goods of PvPshopTemplateVO, every shop type). The goods with the role's
// counts are sent while it loads; a purchase takes the price (the template's, rising by increasingPrice every
// increasingParameter bought if isIncreasing, times the discount) in the good's coin and gives theNumber of the good
// per unit. A limited good (shopModel other than 1) sells at most its VIP level's quantity (purchaseQuantity, v1..v15)
// a day.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public class MallArea : Area
    {
        public const int NoSuchGood = -1707, CoinNotEnough = -1705, BuyLimit = -1706;

        public override void Register(StandIn server)
        {
            server.Loading.Add(call =>
            {
                GC_Show_Mall_List_Msg list = new GC_Show_Mall_List_Msg { feedback = 1000 };
                foreach (Dictionary<string, string> good in Tables.Rows("PvPshopTemplateVODataCenter")) list.mallInfoList.Add(Info(call.Role, good));
                call.Reply(NetMessageType.GC_Show_Mall_List, list.Write);
            });
            server.On(NetMessageType.CG_Buy_Mall, call =>
            {
                int shopType = call.Reader.readInt(), id = call.Reader.readInt(), count = call.Reader.readInt();
                Dictionary<string, string> good = Goods.Row("PvPshopTemplateVODataCenter", "ID", id);
                if (good == null || Goods.Int(good, "shopType") != shopType || count <= 0) { Bought(call, NoSuchGood, null); return; }
                MallInfo info = Info(call.Role, good);
                if (Goods.Int(good, "shopModel") != 1 && info.buyCount + count > Limit(call.Role, good)) { Bought(call, BuyLimit, null); return; }
                if (!Goods.Pay(call, Goods.Int(good, "coinType"), 0, Price(good, info, count))) { Bought(call, CoinNotEnough, null); return; }
                info.buyCount += count;
                info.incrementBuyCount += count;
                // The good's new counts first: the client redraws a good's price from them when the good reaches the bag.
                Bought(call, 1000, info);
                Goods.Give(call, Goods.Int(good, "itmeType"), Goods.Int(good, "itmeID"), Goods.Int(good, "theNumber") * count);
            });
        }

        static void Bought(Call call, int feedback, MallInfo info) =>
            call.Reply(NetMessageType.GC_Buy_Mall, new GC_Buy_Mall_Msg { feedback = feedback, mallInfo = info ?? new MallInfo() }.Write);

        // The role's counts of a good, from zero on a new day.
        static MallInfo Info(RoleState role, Dictionary<string, string> good)
        {
            if (role.MallDay != DateTime.Today)
            {
                role.Mall.Clear();
                role.MallDay = DateTime.Today;
            }
            int id = Goods.Int(good, "ID");
            if (!role.Mall.TryGetValue(id, out MallInfo info))
            {
                int discount = Goods.Int(good, "discount");
                role.Mall[id] = info = new MallInfo
                {
                    shopId = id, mallType = Goods.Int(good, "shopType"), isHotSale = Goods.Int(good, "isHot"),
                    isDiscount = discount > 0 && discount < 10000 ? 1 : 0, discount = discount
                };
            }
            return info;
        }

        static int Limit(RoleState role, Dictionary<string, string> good) => Goods.Int(good, role.VipLv == 0 ? "purchaseQuantity" : "v" + role.VipLv);

        static int Price(Dictionary<string, string> good, MallInfo info, int count)
        {
            int price = 0;
            for (int i = 0; i < count; i++)
                price += Goods.Int(good, "price") + (Goods.Int(good, "isIncreasing") == 1
                    ? (info.incrementBuyCount + i) / Math.Max(1, Goods.Int(good, "increasingParameter")) * Goods.Int(good, "increasingPrice") : 0);
            return info.isDiscount == 1 ? price * info.discount / 10000 : price;
        }
    }
}
