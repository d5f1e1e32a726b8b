/*
 * Ties a rankedCap/rankedBottom pair to up to three item rewards, each a type, ID and count, and
 * carries a depict text plus its depictID.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class ChallengeRankingTemplateVO
    {
        public int ID;
        public int rankedCap;
        public int rankedBottom;
        public int itemType1;
        public int itemID1;
        public int itemNum1;
        public int itemType2;
        public int itemID2;
        public int itemNum2;
        public int itemType3;
        public int itemID3;
        public int itemNum3;
        public string depictID;
        public string depict;

        public ChallengeRankingTemplateVO()
        {
        }
    }
}
