/*
 * Holds one charge product: icon, name and its language ID, store type, price, award amounts for
 * first and later purchases, month-card daily amount, platform, vip limit and status ID.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class ChargeTemplateVO
    {
        public int ID;
        public int isMonthCard;
        public int iconID;
        public string nameLangId;
        public string name;
        public string appstoreType;
        /// <summary>
        /// chargeRmb is the only float here and isRecommoned the only bool; isMonthCard stays an
        /// int flag.
        /// </summary>
        public float chargeRmb;
        public int awardNum;
        public string rewardContent;
        public int firstGive;
        public int notFirstGive;
        public int monthCardDailyGet;
        public bool isRecommoned;
        public string firstGiveID;
        public string notFirstGiveID;
        public string platform;
        public int vipLimit;
        public int statusID;

        public ChargeTemplateVO()
        {
        }
    }
}
