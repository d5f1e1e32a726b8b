// Stand-in for the game's servers: what the bag server keeps of a role (its items, and its equipment fragments), and the
// goods a reward, a purchase or a use moves into or out of a role (Goods), each change sent to the client as the
// client's handlers take it.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        // Bag type (BagDataCenter.Fragment 1, Item 2) → its stacks.
        public readonly Dictionary<int, List<ItemBagInfo>> Bag = new Dictionary<int, List<ItemBagInfo>> { [1] = new List<ItemBagInfo>(), [2] = new List<ItemBagInfo>() };
        // The shops' coins: the arena's honours (junior, middle, high) and the competition's points.
        public int Honor, MiddleHonor, AdvanceHonor, ContestScore;

        public int ItemCount(int itemId, int bagType = Goods.Items)
        {
            int count = 0;
            foreach (ItemBagInfo stack in Bag[bagType]) if (stack.itemId == itemId) count += stack.count;
            return count;
        }
    }

    public static class Goods
    {
        public const int Fragments = 1, Items = 2;
        // The equipType of an ornament chip's template.
        const int OrnamentChip = 8;

        public static Dictionary<string, string> Row(string table, string keyField, int key) => Tables.Rows(table).Find(row => Int(row, keyField) == key);

        public static int Int(Dictionary<string, string> row, string field) =>
            row != null && row.TryGetValue(field, out string cell) && int.TryParse(cell, out int value) ? value : 0;

        // A refused request that has no reply of its own: its error (a code of ErrorTemplateVO) in the request's answer.
        public static void Refuse(Call call, int code) =>
            call.Reply(NetMessageType.GC_Aync_Request, new GC_Aync_Request_Msg { feedback = code }.Write);

        // Adds count (negative: takes) of an item to the role's stack of it and sends the changed stack.
        public static void AddItem(Call call, int itemId, int count, int bagType = Items)
        {
            List<ItemBagInfo> bag = call.Role.Bag[bagType];
            ItemBagInfo stack = bag.Find(s => s.itemId == itemId);
            if (stack == null)
            {
                stack = new ItemBagInfo { key = call.Role.NewKey(), itemId = itemId, getTime = StandIn.Now.ToUnixTimeMilliseconds() };
                bag.Add(stack);
            }
            ChangeStack(call, bagType, stack, count);
        }

        public static void ChangeStack(Call call, int bagType, ItemBagInfo stack, int count)
        {
            stack.count += count;
            if (stack.count <= 0) call.Role.Bag[bagType].Remove(stack);
            GC_UpDate_ItemBagInfo_List_Msg update = new GC_UpDate_ItemBagInfo_List_Msg { feedback = 1000, bagType = bagType };
            update.updateItemBagList.Add(new ItemBagInfo { key = stack.key, itemId = stack.itemId, count = Math.Max(stack.count, 0), getTime = stack.getTime });
            call.Reply(NetMessageType.GC_UpDate_ItemBagInfo_List, update.Write);
        }

        public static void SendRes(Call call) =>
            call.Reply(NetMessageType.GC_Update_RoleRes, new GC_Update_RoleRes_Msg { feedback = 1000, roleResBean = call.Role.ResBean() }.Write);

        // How much of a good (kind: EItemType) the role owns.
        public static long Owned(RoleState role, int kind, int id)
        {
            switch ((EItemType)kind)
            {
                case EItemType.Silver: return role.Gold;
                case EItemType.Diamond: return role.Diamond;
                case EItemType.herosoul: return role.Herosoul;
                case EItemType.Honor: return role.Honor;
                case EItemType.MiddleHonor: return role.MiddleHonor;
                case EItemType.AdvanceHonor: return role.AdvanceHonor;
                case EItemType.CompetitionJiFen: return role.ContestScore;
                case EItemType.ClubContribute: return role.ClubContribute;
                case EItemType.Strength: return role.Physical;
                case EItemType.Energy: return role.Energy;
                case EItemType.NormalItem:
                case EItemType.GoodieBag:
                case EItemType.ExpItem: return role.ItemCount(id);
                default: return 0;
            }
        }

        // Gives count of a good (kind: EItemType; negative count: takes it) and sends the client what changed.
        public static void Give(Call call, int kind, int id, int count)
        {
            if (count == 0) return;
            RoleState role = call.Role;
            switch ((EItemType)kind)
            {
                case EItemType.Silver: role.Gold += count; SendRes(call); break;
                case EItemType.Diamond: role.Diamond += count; SendRes(call); break;
                case EItemType.herosoul: role.Herosoul += count; SendRes(call); break;
                case EItemType.HeroExp: role.ExpPool += count; SendRes(call); break;
                case EItemType.Honor: role.Honor += count; SendRes(call); break;
                case EItemType.MiddleHonor: role.MiddleHonor += count; SendRes(call); break;
                case EItemType.AdvanceHonor: role.AdvanceHonor += count; SendRes(call); break;
                case EItemType.CompetitionJiFen: role.ContestScore += count; SendRes(call); break;
                case EItemType.ClubContribute:
                    role.ClubContribute += count;
                    call.Reply(NetMessageType.GC_Update_My_Club_Info, new GC_Update_My_Club_Info_Msg { feedback = 1000, myInfo = new MyInfoBean { title = role.ClubTitle, curContribute = role.ClubContribute } }.Write);
                    break;
                case EItemType.Strength: PhysicalArea.Add(call, count, 0); break;
                case EItemType.Energy: PhysicalArea.Add(call, 0, count); break;
                case EItemType.NormalItem:
                case EItemType.GoodieBag:
                case EItemType.ExpItem: AddItem(call, id, count); break;
                case EItemType.ornaments:
                    if (Int(Row("OrnamentsTemplateVODataCenter", "ornamentsID", id), "equipType") == OrnamentChip) OrnamentGrabArea.AddChip(call, role, id, count);
                    else for (int i = 0; i < count; i++) OrnamentArea.Add(call, id);
                    break;
                case EItemType.EquipmentAndDebris: for (int i = 0; i < count; i++) EquipArea.Add(call, id); break;
                case EItemType.flag: role.GiveSouls(call, id, count); break;
                case EItemType.HeroDebris:
                    GC_Update_HeroFragment_Info_Msg fragments = new GC_Update_HeroFragment_Info_Msg { feedback = 1000 };
                    fragments.updateHeroFragmentList.Add(role.AddFragments(id, count));
                    call.Reply(NetMessageType.GC_Update_HeroFragment_Info, fragments.Write);
                    break;
                default: StandIn.Log("goods of kind " + kind + " (id " + id + ") are not kept: not given"); break;
            }
        }

        // Takes a price if the role has it; false (nothing taken) if not.
        public static bool Pay(Call call, int kind, int id, int count)
        {
            if (Owned(call.Role, kind, id) < count) return false;
            if (count > 0) Give(call, kind, id, -count);
            return true;
        }

        // The goods of a gift (giftTemplateVO): each of its up to 30 entries, count times.
        public static List<RewardData> Gift(int giftId, int count)
        {
            List<RewardData> rewards = new List<RewardData>();
            Dictionary<string, string> gift = Row("giftTemplateVODataCenter", "giftID", giftId);
            for (int i = 1; gift != null && i <= 30; i++)
                if (Int(gift, "itmeType" + i) > 0)
                    rewards.Add(new RewardData { rewardKind = Int(gift, "itmeType" + i), rewardId = Int(gift, "itmeID" + i), rewardCount = Int(gift, "number" + i) * count });
            return rewards;
        }

        public static void Give(Call call, List<RewardData> rewards)
        {
            foreach (RewardData reward in rewards) Give(call, reward.rewardKind, reward.rewardId, reward.rewardCount);
        }
    }
}
