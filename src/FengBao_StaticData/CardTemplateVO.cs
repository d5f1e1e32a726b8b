/*
 * One card reward given by itmeType, itmeID and itmeNum, with a weight, a dailyLimit and the
 * belongbox it sits in.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class CardTemplateVO
    {
        public int ID;
        public int itmeType;
        public int itmeID;
        public int itmeNum;
        public int weight;
        public int dailyLimit;
        public int belongbox;

        public CardTemplateVO()
        {
        }
    }
}
