/*
 * One card box with a description, weight, dailyLimit and levelLimit, plus luck and lucklimit
 * values; every field except des is an int.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class CardboxTemplateVO
    {
        public int ID;
        public string des;
        public int weight;
        public int dailyLimit;
        public int levelLimit;
        public int luck;
        public int lucklimit;

        public CardboxTemplateVO()
        {
        }
    }
}
