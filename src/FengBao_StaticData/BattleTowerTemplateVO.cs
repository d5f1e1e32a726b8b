/*
 * Places one tower in a level by levelID and towerID, with an openType and an openArgument value.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class BattleTowerTemplateVO
    {
        public int ID;
        public int levelID;
        public int towerID;
        public int openType;
        public int openArgument;

        public BattleTowerTemplateVO()
        {
        }
    }
}
