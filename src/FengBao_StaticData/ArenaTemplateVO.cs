/*
 * Stores win and lose values for one arena level under a row ID, all as ints.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class ArenaTemplateVO
    {
        public int ID;
        public int win;
        public int lose;
        public int arenaLv;

        public ArenaTemplateVO()
        {
        }
    }
}
