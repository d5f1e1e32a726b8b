/*
 * Describes one chapter: name and description text, a levelType, and three gift sets, each an int
 * set ID followed by a starGift string kept as raw text.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class BattleChapterTemplateVO
    {
        public int ID;
        public int levelID;
        public string chapterInfoName;
        public string chapterInfoDesc;
        public int chapterGiftSet1;
        public string starGift1;
        public int chapterGiftSet2;
        public string starGift2;
        public int chapterGiftSet3;
        public string starGift3;
        public int levelType;

        public BattleChapterTemplateVO()
        {
        }
    }
}
