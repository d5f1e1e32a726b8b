/*
 * Holds display and reward data for one level keyed by levelID: name and description, background
 * and gift-background IDs, three gift sets each pairing an int set with a starGift string, the
 * nextLevel value, two sound IDs and a battleNumber string.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class BattleLevelInfoVO
    {
        public int levelID;
        public string levelInfoName;
        public string levelInfoDesc;
        public int bgID;
        public int levelGiftBg;
        public int levelGiftSet1;
        public string starGift1;
        public int levelGiftSet2;
        public string starGift2;
        public int levelGiftSet3;
        public string starGift3;
        public int nextLevel;
        public int soundID1;
        public int soundID2;
        public string battleNumber;

        public BattleLevelInfoVO()
        {
        }
    }
}
