// Stand-in for the game's servers: a role's invitation code, the role that invited it and those it invited, the days
// it was active (loaded), the invitation tiers whose rewards it took, yesterday's active-friend reward taken, and the status of each share task (ShareStatu).
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public RoleState InvitedBy;
        public readonly List<RoleState> Invited = new List<RoleState>();
        public readonly HashSet<DateTime> ActiveDays = new HashSet<DateTime>();
        public readonly HashSet<int> InviteRewardsTaken = new HashSet<int>();
        public DateTime ActionRewardDay;
        public readonly Dictionary<int, int> ShareStatus = new Dictionary<int, int>();

        public string InvitationCode => Key.ToString("X");

        public int ActiveInvited(DateTime day) => Invited.FindAll(r => r.ActiveDays.Contains(day)).Count;

        // A task's status: stored once shared; before that, SHARE when its condition (1: the role's level) is met.
        public int Share(Dictionary<string, string> task) => ShareStatus.TryGetValue(Goods.Int(task, "taskID"), out int status) ? status
            : Goods.Int(task, "conditions") == 1 && Lv >= Goods.Int(task, "value") ? (int)ShareStatu.SHARE : (int)ShareStatu.UNREACH;
    }
}
