// Stand-in for the game's servers: what the equipment server keeps of a role: its equipment (worn or in the bag) and
// each piece's refining (succinct) state.
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public readonly List<EquipBagInfo> Equips = new List<EquipBagInfo>();
        public readonly Dictionary<long, EquipFinishSuccinct> Refined = new Dictionary<long, EquipFinishSuccinct>();
        public readonly Dictionary<long, EquipCurSuccinct> Refining = new Dictionary<long, EquipCurSuccinct>();

        public EquipBagInfo Equip(long key) => Equips.Find(e => e.key == key);

        public IEnumerable<EquipBagInfo> EquipsOn(long heroKey) => Equips.Where(e => e.heroKey == heroKey && heroKey != 0);

        public EquipFinishSuccinct RefinedOf(long key)
        {
            if (!Refined.TryGetValue(key, out EquipFinishSuccinct done)) Refined[key] = done = new EquipFinishSuccinct { key = key };
            return done;
        }

        public EquipCurSuccinct RefiningOf(long key)
        {
            if (!Refining.TryGetValue(key, out EquipCurSuccinct now)) Refining[key] = now = new EquipCurSuccinct { key = key };
            return now;
        }
    }
}
