/*
 * Holds a startLevel, durationTime and awardGrade together with one currency reward given as type,
 * ID and amount.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class CashFeeTemplateVO
    {
        public int ID;
        public int startLevel;
        public int durationTime;
        public int awardGrade;
        public int currencyType;
        public int currencyID;
        public int currencyNum;

        public CashFeeTemplateVO()
        {
        }
    }
}
