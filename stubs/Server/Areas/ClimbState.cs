// Stand-in for the game's servers: what the infinite tower keeps of a role: the floor and its stage (1 to 3), whether
// the last fight was won, the stars of the floor's stages, the stars to spend and the best ones, the resets left today,
// the attribute choice pending (status 0) and the attributes taken, the floor rewards claimed, the treasure offered.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public int ClimbFloor = 1, ClimbPass = 1, ClimbLastResult = 1, ClimbStatus = 1;
        public int[] ClimbPassStars = new int[3];
        public int ClimbStars, ClimbRoundStars, ClimbTodayStars, ClimbBestStars, ClimbBestFloor = 1;
        public int ClimbResets = -1;
        public DateTime ClimbDay;
        public readonly List<AddAtt> ClimbOffered = new List<AddAtt>(), ClimbTaken = new List<AddAtt>();
        public readonly List<int> ClimbRewardsTaken = new List<int>();
        public int ClimbTreasure, ClimbTreasureStatus;
    }
}
