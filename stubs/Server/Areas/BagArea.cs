// Stand-in for the game's servers: the bag. A role's items and equipment fragments are sent while it loads; an item is
// used (its gift, giftTemplateVO by the item's useID, given for each one used, and shown as a reward) or sold for its
// recycling price; equipment fragments make their equipment; a request the role's bag can't meet is refused with its
// error and changes nothing.
using System.Collections.Generic;

namespace ServerStandIn
{
    public class BagArea : Area
    {
        public const int ItemNotEnough = -1701, ItemCanNotUse = -1702, UseLevelTooLow = -1703, ItemCanNotSell = -1704;

        public override void Register(StandIn server)
        {
            server.Loading.Add(call =>
            {
                foreach (int bagType in new[] { Goods.Fragments, Goods.Items })
                {
                    GC_Show_ItemBagInfo_List_Msg bag = new GC_Show_ItemBagInfo_List_Msg { feedback = 1000, bagType = bagType };
                    bag.showItemBagList.AddRange(call.Role.Bag[bagType]);
                    call.Reply(NetMessageType.GC_Show_ItemBagInfo_List, bag.Write);
                }
            });
            server.On(NetMessageType.CG_UseItem_BagInfo, Use);
            server.On(NetMessageType.CG_BatchSell_BagInfo, Sell);
            server.On(NetMessageType.CG_Compose_BagInfo, Compose);
        }

        static void Use(Call call)
        {
            long key = call.Reader.readLong();
            int count = call.Reader.readInt();
            ItemBagInfo stack = call.Role.Bag[Goods.Items].Find(s => s.key == key);
            Dictionary<string, string> item = stack == null ? null : Goods.Row("ItemTemplateVODataCenter", "itmeID", stack.itemId);
            if (stack == null || count <= 0 || stack.count < count) { Goods.Refuse(call, ItemNotEnough); return; }
            if (Goods.Int(item, "use") == 0 || item["usePanel"].Length > 0) { Goods.Refuse(call, ItemCanNotUse); return; }
            if (Goods.Int(item, "uselevel") > call.Role.Lv) { Goods.Refuse(call, UseLevelTooLow); return; }
            if (OrnamentGrabArea.Truce(call, stack, count)) return;
            List<RewardData> rewards = Goods.Gift(Goods.Int(item, "useID"), count);
            Goods.ChangeStack(call, Goods.Items, stack, -count);
            Goods.Give(call, rewards);
            GC_Sys_Reward_Msg shown = new GC_Sys_Reward_Msg { feedback = 1000, type = 1 };
            shown.rewardList.AddRange(rewards);
            call.Reply(NetMessageType.GC_Sys_Reward, shown.Write);
        }

        // An equipment's fragments (as many as its template's stack) make the equipment.
        static void Compose(Call call)
        {
            long key = call.Reader.readLong();
            ItemBagInfo stack = call.Role.Bag[Goods.Fragments].Find(s => s.key == key);
            int need = stack == null ? 0 : Goods.Int(Goods.Row("EquipTemplateVODataCenter", "equipID", stack.itemId), "stack");
            if (stack == null || need <= 0 || stack.count < need)
            {
                call.Reply(NetMessageType.GC_Compose_BagInfo, new GC_Compose_BagInfo_Msg { feedback = ItemNotEnough }.Write);
                return;
            }
            Goods.ChangeStack(call, Goods.Fragments, stack, -need);
            EquipArea.Add(call, stack.itemId);
            call.Reply(NetMessageType.GC_Compose_BagInfo, new GC_Compose_BagInfo_Msg { feedback = 1000, itemId = stack.itemId }.Write);
        }

        // All of the stacks sold or none: each must be the role's, hold the count and be for sale.
        static void Sell(Call call)
        {
            int size = call.Reader.readInt();
            List<(SellBagInfo sell, ItemBagInfo stack, Dictionary<string, string> item)> sold = new List<(SellBagInfo, ItemBagInfo, Dictionary<string, string>)>();
            for (int i = 0; i < size; i++)
            {
                SellBagInfo sell = new SellBagInfo();
                sell.Read(call.Reader);
                ItemBagInfo stack = call.Role.Bag.TryGetValue(sell.bagType, out List<ItemBagInfo> bag) ? bag.Find(s => s.key == sell.key) : null;
                if (stack == null || sell.count <= 0 || stack.count < sell.count) { Goods.Refuse(call, ItemNotEnough); return; }
                Dictionary<string, string> item = Goods.Row("ItemTemplateVODataCenter", "itmeID", stack.itemId);
                if (Goods.Int(item, "isSale") == 0) { Goods.Refuse(call, ItemCanNotSell); return; }
                sold.Add((sell, stack, item));
            }
            foreach ((SellBagInfo sell, ItemBagInfo stack, Dictionary<string, string> item) in sold)
            {
                Goods.ChangeStack(call, sell.bagType, stack, -sell.count);
                Goods.Give(call, (int)EItemType.Silver, 0, Goods.Int(item, "recyclingPrice") * sell.count);
            }
        }
    }
}
