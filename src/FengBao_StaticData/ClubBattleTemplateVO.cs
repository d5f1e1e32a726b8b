/*
 * Declares two castle-battle data classes in the same namespace. ClubBattle adds three award
 * groups of ID, type and count. ClubBattleTemplateVO adds a level, a PVEFightRatio and a
 * PVPLevelDes text. Both share the castle ID, the name fields and the PVE and PVP level and boss
 * settings, so a change to a shared field may need making in both.
 */
using System;
using FengBao_StaticData;
// Master Data Structures
namespace FengBao_StaticData
{
    [Serializable]
    public class ClubBattle
    {
        public int castleID;
        public string name;
        public string nameID;
        public int PVELevelID;
        public int PVELevelCount;
        public int PVPBossID;
        public int PVPLevelCount;
        public int PVPBossRatio;
        public int awardPowerNo1ID;
        public int awardPowerNo1Type;
        public int awardPowerNo1Num;
        public int awardWinID;
        public int awardWinType;
        public int awardWinNum;
        public int awardPassID;
        public int awardPassType;
        public int awardPassNum;
		
        public ClubBattle()
        {
        }
    }
}
//Data Template vo
namespace FengBao_StaticData
{
    [Serializable]
    public class ClubBattleTemplateVO
    {
        public int castleID;
        public int level;
        public string name;
        public string nameID;
        public int PVELevelID;
        public int PVELevelCount;
        public int PVEFightRatio;
        public int PVPBossID;
        public int PVPLevelCount;
        public int PVPBossRatio;
        public string PVPLevelDes;

        public ClubBattleTemplateVO()
        {
        }
    }
}
