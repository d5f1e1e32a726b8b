// Stand-in for the game's servers: a role's harem: the favor of each heroine (a HaremTemplateVO hero the role owns,
// starting at initialLiking; each whole day without a visit takes attenuation, down to minimumValue) and its
// interactions of the day.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public readonly Dictionary<int, int> Favor = new Dictionary<int, int>();
        public readonly Dictionary<int, DateTime> Visited = new Dictionary<int, DateTime>();
        public int Interactions;
        public DateTime InteractionDay;

        public List<Harem> Harems()
        {
            if (InteractionDay != DateTime.Today)
            {
                InteractionDay = DateTime.Today;
                Interactions = 0;
            }
            List<Harem> harems = new List<Harem>();
            foreach (Dictionary<string, string> row in Tables.Rows("HaremTemplateVODataCenter"))
            {
                int id = Goods.Int(row, "heroID");
                if (Heroes == null || !OwnsHero(id)) continue;
                if (!Favor.ContainsKey(id)) Favor[id] = Goods.Int(row, "initialLiking");
                if (!Visited.ContainsKey(id)) Visited[id] = DateTime.Today;
                int days = (int)(DateTime.Today - Visited[id]).TotalDays;
                if (days > 0)
                {
                    Favor[id] = Math.Max(Math.Min(Favor[id], Goods.Int(row, "minimumValue")), Favor[id] - days * Goods.Int(row, "attenuation"));
                    Visited[id] = DateTime.Today;
                }
                harems.Add(new Harem { haremId = id, favor = Favor[id], haremStatu = 1 });
            }
            return harems;
        }

        // Raises a heroine's favor, up to her upperLimit, as a visit.
        public Harem Court(int id, int favor)
        {
            Favor[id] = Math.Min(Favor[id] + favor, Goods.Int(Goods.Row("HaremTemplateVODataCenter", "heroID", id), "upperLimit"));
            Visited[id] = DateTime.Today;
            return new Harem { haremId = id, favor = Favor[id], haremStatu = 1 };
        }
    }
}
