/*
 * One purchase row: a buyNum, its price and the vip value that goes with it.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class ArmyBossBuyTemplateVO
    {
        public int ID;
        public int buyNum;
        public int price;
        public int vip;

        public ArmyBossBuyTemplateVO()
        {
        }
    }
}
