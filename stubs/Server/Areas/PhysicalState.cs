// Stand-in for the game's servers: what the physical server keeps of a role besides its stamina and energy (CityState):
// when each last recovered a point, and the free stamina window (strengthResumeTemplateVO) claimed last, and on which day.
using System;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public long PhysicalSince, EnergySince;
        public int FreePhysicalStatus;
        public DateTime FreePhysicalDay;
    }
}
