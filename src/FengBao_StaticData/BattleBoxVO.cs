/*
 * Keyed by waveID, this row holds interval and time values and three box slots, each box ID paired
 * with its own weight.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class BattleBoxVO
    {
        public int waveID;
        public int interval1;
        public int time2;
        public int interval2;
        public int boxID1;
        public int weight1;
        public int boxID2;
        public int weight2;
        public int boxID3;
        public int weight3;

        public BattleBoxVO()
        {
        }
    }
}
