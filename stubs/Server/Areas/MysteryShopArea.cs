// Stand-in for the game's servers: the mystery shop. It shows one good of each box (MysticalShopTemplateVO rows whose
// lvmin..lvmax hold the role's level, drawn by weight); each good sells once for its price in its coin. A refresh draws
// the goods anew: a free one while the role holds any (one more every freeCD seconds of MysticalShopSettingTemplateVO,
// up to the VIP level's mysticalShopFree), else, up to the VIP level's mysticalShop times a day, for the setting's item
// or, without it, its goldConsumption in diamonds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class MysteryShopArea : Area
    {
        public const int AlreadyBought = -1708, NoRefreshLeft = -1709;
        readonly Random random = new Random();

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Show_MysteryShop, call =>
            {
                if (call.Role.MysteryGoods.Count == 0) Draw(call.Role);
                Show(call);
            });
            server.On(NetMessageType.CG_Refresh_MysteryShop, call =>
            {
                RoleState role = call.Role;
                Dictionary<string, string> setting = Goods.Row("MysticalShopSettingTemplateVODataCenter", "ID", 1);
                Tick(role);
                if (role.MysteryFreeRefreshes > 0)
                {
                    if (role.MysteryFreeRefreshes == Vip(role, "mysticalShopFree")) role.MysteryFreeSince = StandIn.Now.ToUnixTimeMilliseconds();
                    role.MysteryFreeRefreshes--;
                }
                else if (role.MysteryPaidRefreshes >= Vip(role, "mysticalShop")) { Goods.Refuse(call, NoRefreshLeft); return; }
                else if (!Goods.Pay(call, Goods.Int(setting, "itemType"), Goods.Int(setting, "itemID"), Goods.Int(setting, "itemNum"))
                    && !Goods.Pay(call, (int)EItemType.Diamond, 0, Goods.Int(setting, "goldConsumption"))) { Goods.Refuse(call, MallArea.CoinNotEnough); return; }
                else role.MysteryPaidRefreshes++;
                Draw(role);
                Show(call);
            });
            server.On(NetMessageType.CG_Buy_MysteryShop, call =>
            {
                int shopId = call.Reader.readInt();
                MysteryShopInfo good = call.Role.MysteryGoods.Find(g => g.shopId == shopId);
                Dictionary<string, string> row = Goods.Row("MysticalShopTemplateVODataCenter", "ID", shopId);
                int feedback = good == null ? MallArea.NoSuchGood : good.isBuy > 0 ? AlreadyBought
                    : !Goods.Pay(call, Goods.Int(row, "coinType"), 0, Goods.Int(row, "price")) ? MallArea.CoinNotEnough : 1000;
                if (feedback == 1000)
                {
                    good.isBuy = 1;
                    Goods.Give(call, Goods.Int(row, "itemType"), Goods.Int(row, "itemID"), Goods.Int(row, "itemNum"));
                }
                call.Reply(NetMessageType.GC_Buy_MysteryShop, new GC_Buy_MysteryShop_Msg { feedback = feedback, shopid = shopId }.Write);
            });
        }

        static int Vip(RoleState role, string field) =>
            Goods.Int(Tables.Rows("VipPrivilegeTemplateVODataCenter").Find(row => Goods.Int(row, "vipLv") == role.VipLv), field);

        static long FreeCd() => Goods.Int(Goods.Row("MysticalShopSettingTemplateVODataCenter", "ID", 1), "freeCD") * 1000L;

        // Counts the free refreshes gained since the last one, and starts a new day's paid ones.
        static void Tick(RoleState role)
        {
            long now = StandIn.Now.ToUnixTimeMilliseconds();
            int max = Vip(role, "mysticalShopFree");
            if (role.MysteryDay != DateTime.Today)
            {
                role.MysteryDay = DateTime.Today;
                role.MysteryPaidRefreshes = 0;
            }
            if (role.MysteryFreeRefreshes < 0) role.MysteryFreeRefreshes = max;
            while (role.MysteryFreeRefreshes < max && FreeCd() > 0 && now - role.MysteryFreeSince >= FreeCd())
            {
                role.MysteryFreeRefreshes++;
                role.MysteryFreeSince += FreeCd();
            }
        }

        void Draw(RoleState role)
        {
            role.MysteryGoods.Clear();
            List<Dictionary<string, string>> fit = Tables.Rows("MysticalShopTemplateVODataCenter")
                .FindAll(row => Goods.Int(row, "lvmin") <= role.Lv && role.Lv <= Goods.Int(row, "lvmax"));
            foreach (IGrouping<int, Dictionary<string, string>> box in fit.GroupBy(row => Goods.Int(row, "box")).OrderBy(g => g.Key))
            {
                int roll = random.Next(Math.Max(1, box.Sum(row => Goods.Int(row, "weight"))));
                Dictionary<string, string> chosen = box.First();
                foreach (Dictionary<string, string> row in box)
                    if ((roll -= Goods.Int(row, "weight")) < 0) { chosen = row; break; }
                role.MysteryGoods.Add(new MysteryShopInfo { shopId = Goods.Int(chosen, "ID") });
            }
        }

        static void Show(Call call)
        {
            RoleState role = call.Role;
            Tick(role);
            long cd = role.MysteryFreeRefreshes < Vip(role, "mysticalShopFree") ? FreeCd() - (StandIn.Now.ToUnixTimeMilliseconds() - role.MysteryFreeSince) : 0;
            call.Reply(NetMessageType.GC_Show_MysteryShop, new GC_Show_MysteryShop_Msg
            {
                feedback = 1000, refreshTimes = Math.Max(0, Vip(role, "mysticalShop") - role.MysteryPaidRefreshes),
                freeRefreshTimes = role.MysteryFreeRefreshes, freecdTime = cd
            }.Write);
            GC_MysteryShop_List_Msg list = new GC_MysteryShop_List_Msg { feedback = 1000 };
            list.MysteryShopInfoList.AddRange(role.MysteryGoods);
            call.Reply(NetMessageType.GC_MysteryShop_List, list.Write);
        }
    }
}
