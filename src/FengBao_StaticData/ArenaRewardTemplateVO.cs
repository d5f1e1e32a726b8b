/*
 * Holds one arena reward row: a rankedCap/rankedBottom pair, an explanation text and its ID, up to
 * three reward slots of type, item ID and amount, and the arena level the row belongs to.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class ArenaRewardTemplateVO
    {
        public int ID;
        public int rankedCap;
        public int rankedBottom;
        public string rewardExplain;
        public string rewardExplainID;
        public int itemRewardType1;
        public int itemRewardID1;
        public int itemRewardAmount1;
        public int itemRewardType2;
        public int itemRewardID2;
        public int itemRewardAmount2;
        public int itemRewardType3;
        public int itemRewardID3;
        public int itemRewardAmount3;
        public int arenaLv;

        public ArenaRewardTemplateVO()
        {
        }
    }
}
