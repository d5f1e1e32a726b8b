/*
 * One arena row keyed by ID that pairs rankedCap and rankedBottom with an rmb value and an arena
 * level.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class ArenaHistoryTemplateVO
    {
        public int ID;
        public int rankedCap;
        public int rankedBottom;
        public int rmb;
        public int arenaLv;

        public ArenaHistoryTemplateVO()
        {
        }
    }
}
