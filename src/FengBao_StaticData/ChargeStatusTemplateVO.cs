/*
 * Maps a status row ID to a single description string.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class ChargeStatusTemplateVO
    {
        public int ID;
        public string desc;

        public ChargeStatusTemplateVO()
        {
        }
    }
}
