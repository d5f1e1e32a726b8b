// Stand-in for the game's servers: the equipment server. A role's equipment and its refining ride on the loading
// replies; pieces are worn and taken off (one per slot, EquipTemplateVO.equipType), worn the best of the bag at once,
// strengthened for gold (the template's price times the next level, up to the role's level), refined for the stones and
// money of SuccinctIDTemplateVO within SuccinctTemplateVO's limits (raised by the grade's SuccinctslimitTemplateVO), and
// promoted with PromotionTemplateVO's goods.
// A change of a worn piece comes back with the hero's new attributes (GC_HeroDetailedList_Show) and, when one of the hero's
// masters (EquipMasterTemplateVO) changes, GC_EquipMaster_Active / GC_EquipMaster_UnActive (HeronewArea.HeroChanged).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class EquipArea : Area
    {
        public const int NoSuchEquip = -2201, EquipLevelLimit = -2202, EquipGoldShort = -2203, EquipNotWorn = -2204, RefineGoodsShort = -2205,
            RefineTopGrade = -2206, NothingToWear = -2207;
        readonly Random random = new Random();

        public override void Register(StandIn server)
        {
            server.Loading.Add(call =>
            {
                RoleState role = call.Role;
                call.Reply(NetMessageType.GC_Show_EquipBagInfo_List, new GC_Show_EquipBagInfo_List_Msg { feedback = 1000, showEquipBagList = role.Equips }.Write);
                SendRefining(call);
            });
            server.On(NetMessageType.CG_Dress_Equip, call =>
            {
                RoleState role = call.Role;
                HeroAttributeBean hero = role.Hero(call.Reader.readLong());
                EquipBagInfo equip = role.Equip(call.Reader.readLong());
                if (hero == null || equip == null)
                {
                    call.Reply(NetMessageType.GC_Dress_Equip, new GC_Dress_Equip_Msg { feedback = hero == null ? HeronewArea.NoSuchHero : NoSuchEquip }.Write);
                    return;
                }
                Wear(call, hero, new List<EquipBagInfo> { equip });
                call.Reply(NetMessageType.GC_Dress_Equip, new GC_Dress_Equip_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_Unsnatch_Equip, call =>
            {
                RoleState role = call.Role;
                HeroAttributeBean hero = role.Hero(call.Reader.readLong());
                EquipBagInfo equip = role.Equip(call.Reader.readLong());
                if (hero == null || equip == null || equip.heroKey != hero.key)
                {
                    call.Reply(NetMessageType.GC_Unsnatch_Equip, new GC_Unsnatch_Equip_Msg { feedback = EquipNotWorn }.Write);
                    return;
                }
                equip.heroKey = 0;
                Changed(call, hero, equip);
                call.Reply(NetMessageType.GC_Unsnatch_Equip, new GC_Unsnatch_Equip_Msg { feedback = 1000 }.Write);
            });
            // Each slot gets the best piece of the bag (grade, then level) that beats what the hero wears there.
            server.On(NetMessageType.CG_QuickDress_Equip, call =>
            {
                RoleState role = call.Role;
                HeroAttributeBean hero = role.Hero(call.Reader.readLong());
                List<EquipBagInfo> better = new List<EquipBagInfo>();
                for (int slot = 1; hero != null && slot <= 4; slot++)
                {
                    EquipBagInfo worn = role.EquipsOn(hero.key).FirstOrDefault(e => Slot(e) == slot);
                    EquipBagInfo best = role.Equips.Where(e => e.heroKey == 0 && Slot(e) == slot).OrderByDescending(Rank).FirstOrDefault();
                    if (best != null && (worn == null || Rank(best) > Rank(worn))) better.Add(best);
                }
                if (hero == null || better.Count == 0)
                {
                    call.Reply(NetMessageType.GC_QuickDress_Equip, new GC_QuickDress_Equip_Msg { feedback = hero == null ? HeronewArea.NoSuchHero : NothingToWear }.Write);
                    return;
                }
                Wear(call, hero, better);
                call.Reply(NetMessageType.GC_QuickDress_Equip, new GC_QuickDress_Equip_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_Streng_Equip, call =>
            {
                EquipBagInfo equip = call.Role.Equip(call.Reader.readLong());
                int code = Strengthen(call.Role, equip);
                if (code == 1000) Strengthened(call, equip);
                call.Reply(NetMessageType.GC_Streng_Equip, new GC_Streng_Equip_Msg { feedback = code, lvUp = code == 1000 ? 1 : 0 }.Write);
            });
            server.On(NetMessageType.CG_QuickStreng_Equip, call =>
            {
                EquipBagInfo equip = call.Role.Equip(call.Reader.readLong());
                int code = Strengthen(call.Role, equip);
                if (code == 1000)
                {
                    while (Strengthen(call.Role, equip) == 1000) { }
                    Strengthened(call, equip);
                }
                call.Reply(NetMessageType.GC_QuickStreng_Equip, new GC_QuickStreng_Equip_Msg { feedback = code }.Write);
            });
            // type: SuccinctIDTemplateVO's succinctID; each time costs its goods and rolls each limited attribute once.
            server.On(NetMessageType.CG_Succinct_Equip, call =>
            {
                RoleState role = call.Role;
                EquipBagInfo equip = role.Equip(call.Reader.readLong());
                int type = call.Reader.readInt(), times = Math.Max(call.Reader.readInt(), 1);
                Dictionary<string, string> cost = HeroRules.Row("SuccinctIDTemplateVODataCenter", "succinctID", type);
                Dictionary<string, string> limits = equip == null ? null : HeroRules.Row("SuccinctTemplateVODataCenter", "equipID", equip.equipId);
                int code = equip == null || limits == null || cost == null ? NoSuchEquip : 1000;
                for (int i = 1; code == 1000 && i <= 2; i++)
                    if (Goods.Owned(role, HeroRules.Int(cost, "itemType" + i), HeroRules.Int(cost, "itemID" + i)) < HeroRules.Int(cost, "itemNum" + i) * times) code = RefineGoodsShort;
                if (code != 1000)
                {
                    call.Reply(NetMessageType.GC_Succinct_Equip, new GC_Succinct_Equip_Msg { feedback = code }.Write);
                    return;
                }
                for (int i = 1; i <= 2; i++)
                    if (HeroRules.Int(cost, "itemNum" + i) > 0) Goods.Give(call, HeroRules.Int(cost, "itemType" + i), HeroRules.Int(cost, "itemID" + i), -HeroRules.Int(cost, "itemNum" + i) * times);
                EquipFinishSuccinct done = role.RefinedOf(equip.key);
                // The grade's stage (SuccinctslimitTemplateVO, in ten-thousandths) raises each limit, as the refining page shows.
                int stage = HeroRules.Int(HeroRules.Row("SuccinctslimitTemplateVODataCenter", "ID", done.grade), "succinctStagelimit");
                int[] rolled = new int[4];
                for (int i = 0; i < 4; i++)
                {
                    int limit = (int)(HeroRules.Int(limits, "limit" + (i + 1)) * (1 + stage / 10000f)), room = limit - Value(done, i);
                    for (int t = 0; limit > 0 && t < times; t++) rolled[i] += random.Next(-limit / 20, limit / 10 + 1);
                    rolled[i] = Math.Min(rolled[i], room);
                }
                EquipCurSuccinct now = role.RefiningOf(equip.key);
                now.value1 = rolled[0]; now.value2 = rolled[1]; now.value3 = rolled[2]; now.value4 = rolled[3];
                now.succinctTimes += times;
                call.Reply(NetMessageType.GC_Succinct_Equip, new GC_Succinct_Equip_Msg { feedback = 1000, equipCurSuccinct = now }.Write);
            });
            // The rolled values join the piece's refining (none below 0).
            server.On(NetMessageType.CG_SuccinctConfirm_Equip, call =>
            {
                RoleState role = call.Role;
                EquipBagInfo equip = role.Equip(call.Reader.readLong());
                if (equip == null)
                {
                    call.Reply(NetMessageType.GC_SuccinctConfirm_Equip, new GC_SuccinctConfirm_Equip_Msg { feedback = NoSuchEquip }.Write);
                    return;
                }
                EquipFinishSuccinct done = role.RefinedOf(equip.key);
                EquipCurSuccinct now = role.RefiningOf(equip.key);
                done.curValue1 = Math.Max(done.curValue1 + now.value1, 0); done.curValue2 = Math.Max(done.curValue2 + now.value2, 0);
                done.curValue3 = Math.Max(done.curValue3 + now.value3, 0); done.curValue4 = Math.Max(done.curValue4 + now.value4, 0);
                now.value1 = now.value2 = now.value3 = now.value4 = 0;
                call.Reply(NetMessageType.GC_SuccinctConfirm_Equip, new GC_SuccinctConfirm_Equip_Msg { feedback = 1000, equipFinishSuccinct = done }.Write);
                HeroAttributeBean hero = role.Hero(equip.heroKey);
                if (hero != null) HeronewArea.HeroChanged(call, hero);
            });
            // The next refining grade: PromotionTemplateVO's goods and equipNum other unworn, unstrengthened copies (or, short of
            // them, its replacement goods).
            server.On(NetMessageType.CG_SuccinctPromotion_Equip, call =>
            {
                RoleState role = call.Role;
                EquipBagInfo equip = role.Equip(call.Reader.readLong());
                EquipFinishSuccinct done = equip == null ? null : role.RefinedOf(equip.key);
                Dictionary<string, string> tmpl = equip == null ? null : HeroRules.Row("EquipTemplateVODataCenter", "equipID", equip.equipId);
                Dictionary<string, string> next = tmpl == null ? null : Tables.Rows("PromotionTemplateVODataCenter").Find(row => HeroRules.Int(row, "equipType") == HeroRules.Int(tmpl, "grade")
                    && HeroRules.Int(row, "succinctStage") == done.grade + 1 && HeroRules.Int(row, "isGold") == HeroRules.Int(tmpl, "isGold"));
                List<EquipBagInfo> copies = equip == null ? null : role.Equips.Where(e => e != equip && e.equipId == equip.equipId && e.heroKey == 0 && e.lv == 0)
                    .Take(HeroRules.Int(next, "equipNum")).ToList();
                // Copies short, the replacement goods stand for them (as the refining page offers, replaceItemNum owned).
                bool replaced = copies != null && copies.Count < HeroRules.Int(next, "equipNum")
                    && Goods.Owned(role, HeroRules.Int(next, "replaceItemType"), HeroRules.Int(next, "replaceItemID")) >= HeroRules.Int(next, "replaceItemNum");
                int code = equip == null ? NoSuchEquip : next == null ? RefineTopGrade
                    : copies.Count < HeroRules.Int(next, "equipNum") && !replaced || Goods.Owned(role, HeroRules.Int(next, "itmeType1"), HeroRules.Int(next, "itmeID1")) < HeroRules.Int(next, "itmeNum1") ? RefineGoodsShort : 1000;
                if (code != 1000)
                {
                    call.Reply(NetMessageType.GC_SuccinctPromotion_Equip, new GC_SuccinctPromotion_Equip_Msg { feedback = code }.Write);
                    return;
                }
                if (HeroRules.Int(next, "itmeNum1") > 0) Goods.Give(call, HeroRules.Int(next, "itmeType1"), HeroRules.Int(next, "itmeID1"), -HeroRules.Int(next, "itmeNum1"));
                if (!replaced) Remove(call, copies);
                else if (HeroRules.Int(next, "replaceItemNum") > 0) Goods.Give(call, HeroRules.Int(next, "replaceItemType"), HeroRules.Int(next, "replaceItemID"), -HeroRules.Int(next, "replaceItemNum"));
                done.grade++;
                // The new grade's refining starts from nothing, with no roll pending; the grades passed count their full limits (HeroRules.Refresh).
                done.curValue1 = done.curValue2 = done.curValue3 = done.curValue4 = 0;
                EquipCurSuccinct now = role.RefiningOf(equip.key);
                now.value1 = now.value2 = now.value3 = now.value4 = 0;
                call.Reply(NetMessageType.GC_SuccinctPromotion_Equip, new GC_SuccinctPromotion_Equip_Msg { feedback = 1000, equipFinishSuccinct = done }.Write);
                if (role.Hero(equip.heroKey) != null) HeronewArea.HeroChanged(call, role.Hero(equip.heroKey));
            });
        }

        static int Slot(EquipBagInfo equip) => HeroRules.Int(HeroRules.Row("EquipTemplateVODataCenter", "equipID", equip.equipId), "equipType");

        static int Rank(EquipBagInfo equip) => HeroRules.Int(HeroRules.Row("EquipTemplateVODataCenter", "equipID", equip.equipId), "grade") * 1000 + equip.lv;

        static int Value(EquipFinishSuccinct done, int i) => new[] { done.curValue1, done.curValue2, done.curValue3, done.curValue4 }[i];

        // One level for gold: the template's price (sell) times the next level, up to the role's level.
        static int Strengthen(RoleState role, EquipBagInfo equip)
        {
            if (equip == null) return NoSuchEquip;
            if (equip.lv >= role.Lv) return EquipLevelLimit;
            int price = HeroRules.Int(HeroRules.Row("EquipTemplateVODataCenter", "equipID", equip.equipId), "sell") * (equip.lv + 1);
            if (role.Gold < price) return EquipGoldShort;
            role.Gold -= price;
            equip.lv++;
            return 1000;
        }

        static void Strengthened(Call call, EquipBagInfo equip)
        {
            Goods.SendRes(call);
            Changed(call, call.Role.Hero(equip.heroKey), equip);
        }

        // Each piece onto the hero, in place of what the hero wears in its slot.
        static void Wear(Call call, HeroAttributeBean hero, List<EquipBagInfo> pieces)
        {
            List<EquipBagInfo> changed = new List<EquipBagInfo>();
            foreach (EquipBagInfo piece in pieces)
            {
                foreach (EquipBagInfo worn in call.Role.EquipsOn(hero.key).Where(e => Slot(e) == Slot(piece)).ToList())
                {
                    worn.heroKey = 0;
                    changed.Add(worn);
                }
                piece.heroKey = hero.key;
                changed.Add(piece);
            }
            Changed(call, hero, changed.ToArray());
        }

        // The changed pieces (GC_UpDate_EquipBagInfo_List, modified), then the hero wearing them, if any.
        static void Changed(Call call, HeroAttributeBean hero, params EquipBagInfo[] pieces)
        {
            Send(call, 2, pieces);
            if (hero != null) HeronewArea.HeroChanged(call, hero);
        }

        static void Send(Call call, int status, IEnumerable<EquipBagInfo> pieces) =>
            call.Reply(NetMessageType.GC_UpDate_EquipBagInfo_List, new GC_UpDate_EquipBagInfo_List_Msg { feedback = 1000, statusType = status, updateEquipBagList = pieces.ToList() }.Write);

        // A new piece of equipment in the role's bag; a piece that can be refined (SuccinctTemplateVO) starts its refining
        // records, as the client's refining page reads them.
        public static EquipBagInfo Add(Call call, int equipId)
        {
            EquipBagInfo equip = new EquipBagInfo { key = call.Role.NewKey(), equipId = equipId, price = HeroRules.Int(HeroRules.Row("EquipTemplateVODataCenter", "equipID", equipId), "sell") };
            call.Role.Equips.Add(equip);
            Send(call, 1, new[] { equip });
            if (HeroRules.Row("SuccinctTemplateVODataCenter", "equipID", equipId) != null)
            {
                call.Role.RefinedOf(equip.key);
                call.Role.RefiningOf(equip.key);
                SendRefining(call);
            }
            return equip;
        }

        static void SendRefining(Call call) => call.Reply(NetMessageType.GC_Equip_SuccinctInfo, new GC_Equip_SuccinctInfo_Msg
        {
            feedback = 1000, equipFinishSuccinctList = call.Role.Refined.Values.ToList(), equipCurSuccinctList = call.Role.Refining.Values.ToList()
        }.Write);

        public static void Remove(Call call, List<EquipBagInfo> pieces)
        {
            foreach (EquipBagInfo piece in pieces)
            {
                call.Role.Equips.Remove(piece);
                call.Role.Refined.Remove(piece.key);
                call.Role.Refining.Remove(piece.key);
            }
            Send(call, 0, pieces);
        }
    }
}
