// Stand-in for the game's servers: a role's beast souls (FlagTemplateVO ids and counts), those installed in the god
// beast's five slots, and adding them (negative: taking them) with the change sent as GC_Update_FlagList takes it.
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public readonly SortedDictionary<int, int> Souls = new SortedDictionary<int, int>();
        public readonly int[] SoulSlots = new int[5];

        public Flag AddSouls(int id, int count)
        {
            Souls[id] = (Souls.TryGetValue(id, out int had) ? had : 0) + count;
            Flag changed = new Flag { id = id, count = Souls[id], statusType = Souls[id] > 0 ? EmFlagUpdateStatus.DATA_MODIFY : EmFlagUpdateStatus.DATA_DELETE };
            if (Souls[id] <= 0) Souls.Remove(id);
            return changed;
        }

        public void GiveSouls(Call call, int id, int count)
        {
            GC_Update_FlagList_Msg update = new GC_Update_FlagList_Msg { feedback = 1000 };
            update.flagList.Add(AddSouls(id, count));
            call.Reply(NetMessageType.GC_Update_FlagList, update.Write);
        }
    }
}
