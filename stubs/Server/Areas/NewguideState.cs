// Stand-in for the game's servers: a role's level and the functions it opens (NewFunctionTemplateVO by level and wave).
// GainExp is what an area calls when it gives the role exp: a level reached raises the stamina and energy by the level's
// gifts (PlayerExpTemplateVO) and sends the functions opened since, the main tasks and the share tasks it unlocked.
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        // The exp of a fight (constantTemplateVO's ratio, e.g. arenawinexpratio, times the level), given; the reward shown.
        public RewardData FightExp(Call call, string ratio)
        {
            int exp = Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], ratio) * Lv;
            GainExp(call, exp);
            return new RewardData { rewardKind = (int)EItemType.PlayerExp, rewardCount = exp };
        }

        public void GainExp(Call call, int exp)
        {
            List<int> before = OpenFunctions();
            int lvBefore = Lv;
            Exp += exp;
            int physical = 0, energy = 0;
            for (Dictionary<string, string> level = LevelRow(Lv); level != null && LevelRow(Lv + 1) != null && Exp >= Goods.Int(level, "exp"); level = LevelRow(Lv))
            {
                Exp -= Goods.Int(level, "exp");
                Lv++;
                physical += Goods.Int(level, "giftGiving");
                energy += Goods.Int(level, "giftEnergy");
            }
            if (physical + energy > 0) PhysicalArea.Add(call, physical, energy);
            call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = InfoBean() }.Write);
            // The new level's caps: stamina and energy recover under them from now on.
            if (Lv != lvBefore) PhysicalArea.Add(call, 0, 0);
            SendOpened(call, before);
            if (Lv != lvBefore) TaskArea.SendTasks(call);
            if (Lv != lvBefore) ShareArea.SendUnlocked(call, lvBefore);
        }

        // Sends the functions open now that were not in before.
        public void SendOpened(Call call, List<int> before)
        {
            GC_Update_OpenFunction_Msg opened = new GC_Update_OpenFunction_Msg { feedback = 1000 };
            foreach (int id in OpenFunctions())
                if (!before.Contains(id)) opened.openFunctionList.Add(new OpenFunctionBean { openFunctionId = id });
            if (opened.openFunctionList.Count > 0) call.Reply(NetMessageType.GC_Update_OpenFunction, opened.Write);
        }

        static Dictionary<string, string> LevelRow(int lv) => Goods.Row("PlayerExpTemplateVODataCenter", "lv", lv);
    }
}
