/*
 * Describes one fee entry by feeID and name. It holds a trigger condition and parameter, bag and
 * grant settings, and three currency slots, each made of type, ID, amount, feeNum and a
 * maxRatio/minRatio pair. A trigger limit type and value close the row.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class ChargeFeeTemplateVO
    {
        public int feeID;
        public string feeName;
        public int triggerCondition;
        public int triggerParameter;
        public int redBagsType;
        public int grantType;
        public int grantTime;
        public int currencyType1;
        public int currencyID1;
        public int currencyNum1;
        public int feeNum1;
        public int maxRatio1;
        public int minRatio1;
        public int currencyType2;
        public int currencyID2;
        public int currencyNum2;
        public int feeNum2;
        public int maxRatio2;
        public int minRatio2;
        public int currencyType3;
        public int currencyID3;
        public int currencyNum3;
        public int feeNum3;
        public int maxRatio3;
        public int minRatio3;
        public int triggerLimitType;
        public int triggerLimit;

        public ChargeFeeTemplateVO()
        {
        }
    }
}
