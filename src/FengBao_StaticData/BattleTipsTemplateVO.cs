/*
 * Pairs a tip row ID with a picture ID and the tip's text ID, stored as a string.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class BattleTipsTemplateVO
    {
        public int ID;
        public int pictureID;
        public string tipsID;

        public BattleTipsTemplateVO()
        {
        }
    }
}
