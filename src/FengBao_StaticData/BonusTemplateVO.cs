/*
 * One bonus row: a bonusType with two values and a single item reward given as type, ID and count.
 */
using System;
using System.Runtime.CompilerServices;

namespace FengBao_StaticData
{
    [Serializable]
    public class BonusTemplateVO
    {
        public int ID;
        public int bonusType;
        public int bonusValues1;
        public int bonusValues2;
        public int itemType;
        public int itemID;
        public int itemNum;

        public BonusTemplateVO()
        {
        }
    }
}
