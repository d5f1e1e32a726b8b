// Stand-in for the game's servers: what the god-of-war event keeps of a role: its best score per level, and the wave
// it has started.
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public readonly Dictionary<int, int> WarhighestScores = new Dictionary<int, int>();
        public int WarhighestStarted;

        public int WarhighestScore(int levelId) => WarhighestScores.TryGetValue(levelId, out int score) ? score : 0;

        public int WarhighestTotal()
        {
            int total = 0;
            foreach (int score in WarhighestScores.Values) total += score;
            return total;
        }
    }
}
