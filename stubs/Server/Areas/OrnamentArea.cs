// Stand-in for the game's servers: ornaments. A role's ornaments are sent while it loads. One is worn by a hero (one of
// each kind, equipType 5 or 6, a hero; the one worn there before comes off) or taken off; strengthened by spending other
// unworn ornaments, their exp (the template's exp and the exp of the levels they had, OrnamentsUpTemplateVO) and as much
// silver, up to the level that the role's level and constantTemplateVO.upperLimit allow; or refined a level up
// (RefineTemplateVO by grade: an item, unused copies of the same ornament, silver, a role level). A change of a worn
// ornament comes back with the hero's new attributes, as a piece's does (HeronewArea.HeroChanged).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class OrnamentArea : Area
    {
        public const int NoSuchOrnament = -1710, StrengthMax = -1711, RefineMaterialNotEnough = -1712, RefineMax = -1713, CanNotWear = -1714,
            SilverNotEnough = -1720, RoleLevelTooLow = -1721;
        const int Delete = 0, Added = 1, Modify = 2, ExpOrnament = 7;

        public override void Register(StandIn server)
        {
            server.Loading.Add(call =>
            {
                GC_Get_OrnamentsInfo_List_Msg list = new GC_Get_OrnamentsInfo_List_Msg { feedback = 1000 };
                list.updateOrnamentsList.AddRange(call.Role.Ornaments);
                call.Reply(NetMessageType.GC_Get_OrnamentsInfo_List, list.Write);
                Chips(call);
            });
            server.On(NetMessageType.CG_Get_OrnamentsChipList, Chips);
            server.On(NetMessageType.CG_Dress_Ornaments, Dress);
            server.On(NetMessageType.CG_Unsnatch_Ornaments, call =>
            {
                long heroKey = call.Reader.readLong();
                OrnamentsInfo ornament = call.Role.Ornament(call.Reader.readLong());
                if (ornament == null || heroKey == 0 || ornament.heroKey != heroKey)
                {
                    call.Reply(NetMessageType.GC_Unsnatch_Ornaments, new GC_Unsnatch_Ornaments_Msg { feedback = NoSuchOrnament }.Write);
                    return;
                }
                ornament.heroKey = 0;
                Send(call, Modify, ornament);
                HeronewArea.HeroChanged(call, call.Role.Hero(heroKey));
                call.Reply(NetMessageType.GC_Unsnatch_Ornaments, new GC_Unsnatch_Ornaments_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_Streng_Ornaments, Strengthen);
            server.On(NetMessageType.CG_Refine_Ornaments, Refine);
        }

        // The role's ornament chips: sent while it loads too, as the client asks for them only after a grab's error.
        static void Chips(Call call)
        {
            GC_Get_OrnamentsChipInfo_List_Msg list = new GC_Get_OrnamentsChipInfo_List_Msg { feedback = 1000 };
            list.updateOrnamentsChipList.AddRange(call.Role.OrnamentChips);
            call.Reply(NetMessageType.GC_Get_OrnamentsChipInfo_List, list.Write);
        }

        static Dictionary<string, string> Template(int ornamentId) => Goods.Row("OrnamentsTemplateVODataCenter", "ornamentsID", ornamentId);

        static Dictionary<string, string> Level(int grade, int lv) =>
            Tables.Rows("OrnamentsUpTemplateVODataCenter").Find(row => Goods.Int(row, "grade") == grade && Goods.Int(row, "lv") == lv);

        // A new ornament of the role, sent as added.
        public static OrnamentsInfo Add(Call call, int ornamentId)
        {
            OrnamentsInfo ornament = new OrnamentsInfo { key = call.Role.NewKey(), itemId = ornamentId };
            call.Role.Ornaments.Add(ornament);
            Send(call, Added, ornament);
            return ornament;
        }

        static void Send(Call call, int status, params OrnamentsInfo[] ornaments)
        {
            GC_UpDate_OrnamentsInfo_List_Msg update = new GC_UpDate_OrnamentsInfo_List_Msg { feedback = 1000, statusType = status };
            update.updateOrnamentsList.AddRange(ornaments);
            call.Reply(NetMessageType.GC_UpDate_OrnamentsInfo_List, update.Write);
        }

        static void Dress(Call call)
        {
            long heroKey = call.Reader.readLong();
            OrnamentsInfo ornament = call.Role.Ornament(call.Reader.readLong());
            int kind = ornament == null ? 0 : Goods.Int(Template(ornament.itemId), "equipType");
            if (ornament == null || call.Role.Heroes?.Find(h => h.key == heroKey) == null || kind == ExpOrnament)
            {
                call.Reply(NetMessageType.GC_Dress_Ornaments, new GC_Dress_Ornaments_Msg { feedback = ornament == null ? NoSuchOrnament : CanNotWear }.Write);
                return;
            }
            List<OrnamentsInfo> changed = new List<OrnamentsInfo> { ornament };
            foreach (OrnamentsInfo worn in call.Role.Ornaments.FindAll(o => o != ornament && o.heroKey == heroKey && Goods.Int(Template(o.itemId), "equipType") == kind))
            {
                worn.heroKey = 0;
                changed.Add(worn);
            }
            HeroAttributeBean before = call.Role.Hero(ornament.heroKey);
            ornament.heroKey = heroKey;
            Send(call, Modify, changed.ToArray());
            HeronewArea.HeroChanged(call, new[] { call.Role.Hero(heroKey), before }.Where(h => h != null).Distinct().ToArray());
            call.Reply(NetMessageType.GC_Dress_Ornaments, new GC_Dress_Ornaments_Msg { feedback = 1000 }.Write);
        }

        // The exp an ornament gives when spent: its template's, and what its levels took.
        static int ProvideExp(OrnamentsInfo ornament)
        {
            Dictionary<string, string> tmpl = Template(ornament.itemId);
            return Goods.Int(tmpl, "exp") + Goods.Int(Level(Goods.Int(tmpl, "grade"), ornament.lv), "totalExp");
        }

        static void Strengthen(Call call)
        {
            RoleState role = call.Role;
            OrnamentsInfo target = role.Ornament(call.Reader.readLong());
            List<OrnamentsInfo> materials = new List<OrnamentsInfo>();
            for (int n = call.Reader.readInt(); n > 0; n--)
            {
                OrnamentsInfo material = role.Ornament(call.Reader.readLong());
                if (material == null || material == target || material.heroKey != 0 || materials.Contains(material)) target = null;
                materials.Add(material);
            }
            if (target == null || materials.Count == 0) { Strengthened(call, NoSuchOrnament); return; }
            int grade = Goods.Int(Template(target.itemId), "grade");
            int maxLv = 0;
            foreach (Dictionary<string, string> row in Tables.Rows("OrnamentsUpTemplateVODataCenter"))
                if (Goods.Int(row, "grade") == grade && Goods.Int(row, "LimitLv") <= role.Lv) maxLv = Math.Max(maxLv, Goods.Int(row, "lv"));
            maxLv = Math.Min(maxLv, Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], "upperLimit"));
            if (target.lv >= maxLv) { Strengthened(call, StrengthMax); return; }
            int exp = 0;
            foreach (OrnamentsInfo material in materials) exp += ProvideExp(material);
            if (role.Gold < exp) { Strengthened(call, SilverNotEnough); return; }
            target.exp += exp;
            for (Dictionary<string, string> next = Level(grade, target.lv + 1); next != null && target.lv < maxLv && target.exp >= Goods.Int(next, "exp"); next = Level(grade, target.lv + 1))
            {
                target.exp -= Goods.Int(next, "exp");
                target.lv++;
            }
            foreach (OrnamentsInfo material in materials) role.Ornaments.Remove(material);
            Send(call, Delete, materials.ToArray());
            Send(call, Modify, target);
            Goods.Give(call, (int)EItemType.Silver, 0, -exp);
            if (role.Hero(target.heroKey) != null) HeronewArea.HeroChanged(call, role.Hero(target.heroKey));
            Strengthened(call, 1000);
        }

        static void Refine(Call call)
        {
            RoleState role = call.Role;
            OrnamentsInfo target = role.Ornament(call.Reader.readLong());
            if (target == null) { Refined(call, NoSuchOrnament); return; }
            Dictionary<string, string> step = Tables.Rows("RefineTemplateVODataCenter").Find(row =>
                Goods.Int(row, "grade") == Goods.Int(Template(target.itemId), "grade") && Goods.Int(row, "refineLv") == target.refinelv + 1);
            if (step == null) { Refined(call, RefineMax); return; }
            if (role.Lv < Goods.Int(step, "LimitLv")) { Refined(call, RoleLevelTooLow); return; }
            List<OrnamentsInfo> copies = role.Ornaments.FindAll(o => o != target && o.itemId == target.itemId && o.heroKey == 0 && o.lv == 0 && o.refinelv == 0 && o.exp == 0);
            int copiesNeeded = Goods.Int(step, "ornaments");
            if (Goods.Owned(role, Goods.Int(step, "itmeType"), Goods.Int(step, "itmeID")) < Goods.Int(step, "itmeNum") || copies.Count < copiesNeeded)
            {
                Refined(call, RefineMaterialNotEnough);
                return;
            }
            if (role.Gold < Goods.Int(step, "money")) { Refined(call, SilverNotEnough); return; }
            Goods.Give(call, Goods.Int(step, "itmeType"), Goods.Int(step, "itmeID"), -Goods.Int(step, "itmeNum"));
            if (copiesNeeded > 0)
            {
                copies = copies.GetRange(0, copiesNeeded);
                foreach (OrnamentsInfo copy in copies) role.Ornaments.Remove(copy);
                Send(call, Delete, copies.ToArray());
            }
            Goods.Give(call, (int)EItemType.Silver, 0, -Goods.Int(step, "money"));
            target.refinelv++;
            Send(call, Modify, target);
            if (role.Hero(target.heroKey) != null) HeronewArea.HeroChanged(call, role.Hero(target.heroKey));
            Refined(call, 1000);
        }

        static void Strengthened(Call call, int feedback) =>
            call.Reply(NetMessageType.GC_Streng_Ornaments, new GC_Streng_Ornaments_Msg { feedback = feedback }.Write);

        static void Refined(Call call, int feedback) =>
            call.Reply(NetMessageType.GC_Refine_Ornaments, new GC_Refine_Ornaments_Msg { feedback = feedback }.Write);
    }
}
