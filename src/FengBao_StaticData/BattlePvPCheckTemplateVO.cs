/*
 * One PvP check row tying an ID to a robotID, a description text and a boss name.
 */
using System;
using System.Runtime.CompilerServices;

namespace FengBao_StaticData
{
    [Serializable]
    public class BattlePvPCheckTemplateVO
    {
        public int ID;
        public int robotID;
        public string descPvPCheck;
        public string bossName;

        public BattlePvPCheckTemplateVO()
        {
        }
    }
}
