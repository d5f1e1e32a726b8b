/*
 * Maps an arena level to a waveID and to its display name, stored both as text and as a nameId
 * string.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class ArenaLvTemplateVO
    {
        public int ID;
        public int arenaLv;
        public int waveID;
        public string arenaName;
        public string arenaNameId;

        public ArenaLvTemplateVO()
        {
        }
    }
}
