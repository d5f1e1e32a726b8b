// Stand-in for the game's servers: one role's state, kept in memory while the server runs. An area that keeps more of
// a role adds its fields in its own file: `public partial class RoleState` in namespace ServerStandIn.
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public long Key;
        public string Name = string.Empty;
        public int Image;
        public int Lv = 1;
        public int Exp;
        public int VipLv;
        public int Diamond;
        public long Gold;
        public int MaxWave;
        public long CreateTime;
        public int GuideStep;
        public int GuideDetailedStep;
        // Namings done: the first is free, each later one costs PlayerRenameTemplateVO's row of this count.
        public int RenameCount;
        // Until the role has been loaded once (GC_FirstLogin).
        public bool New = true;

        public RoleInfoBean InfoBean() => new RoleInfoBean
        {
            roleKey = Key, name = Name, image = Image, lv = Lv, curExp = Exp, vipLv = VipLv, vipIntegral = VipIntegral, creatTime = CreateTime, renamecount = RenameCount,
            clubId = ClubId, clubLv = ClubLv, myInfo = new MyInfoBean { title = ClubTitle, curContribute = ClubContribute }, nowarTime = System.Math.Max(0, NoWarUntil - StandIn.Now.ToUnixTimeMilliseconds())
        };

        public RoleResBean ResBean() => new RoleResBean
        {
            diamond = Diamond, gold = Gold, expPool = ExpPool, herosoul = Herosoul, exploit = Honor, honour_M = MiddleHonor, honour_H = AdvanceHonor, contestScore = ContestScore
        };

        public RoleWarBean WarBean() => new RoleWarBean { maxWave = MaxWave, rankLv = RankLv };

        // The functions NewFunctionTemplateVO opens at the role's level and wave.
        public List<int> OpenFunctions()
        {
            List<int> ids = new List<int>();
            foreach (Dictionary<string, string> row in Tables.Rows("NewFunctionTemplateVODataCenter"))
                if (int.Parse(row["openLv"]) <= Lv && int.Parse(row["openWave"]) <= MaxWave) ids.Add(int.Parse(row["ID"]));
            return ids;
        }
    }
}
