/*
 * For a battleType, holds a frequency count and a useUp value under one row ID, all as ints.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class BattleResetTemplateVO
    {
        public int ID;
        public int battleType;
        public int frequency;
        public int useUp;

        public BattleResetTemplateVO()
        {
        }
    }
}
