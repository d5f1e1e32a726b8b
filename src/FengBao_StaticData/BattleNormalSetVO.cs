/*
 * Holds the full setup of one battle wave keyed by waveID. It covers chapter and level, other wave
 * IDs, map, mode and timing, mana and hero limits, monsters and spoils, rewards, HP values,
 * ratios, boss references and the skill cooldown. Every value is a public field filled from data,
 * with no checks or defaults beyond the C# zero and null.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class BattleNormalSetVO
    {
        public int waveID;
        public int chapter;
        public int levelID;
        public string levelInfoName;
        public int nextWaveID;
        /// <summary>
        /// isXtreme and isBossToWin are ints rather than bools, so readers compare them against
        /// numbers.
        /// </summary>
        public int isXtreme;
        public int xtremeWave;
        public int hardWaveID;
        public string waveDesc;
        public string mapID;
        public int activeLevel;
        public int heroCountLimit;
        public int manaCap;
        public int startMana;
        public int powerCast;
        public int rePlayTimes;
        public int gameMode;
        public int time;
        public int defenseModeNPC;
        public int npcLv;
        public string monster;
        public string spoils;
        public int exp;
        public int money;
        public int endHP;
        public int endMaxHP;
        public string speakIds;
        public int atkRatio;
        public int hpRatio;
        public int newMonsterID;
        public int skyLevelType;
        public int bossID;
        public int norRestMpInterval;
        public int norRestMpNum;
        public int startRes;
        public int dailyInstBossID;
        public int isBossToWin;
        public int giftID;
        public int minigame;
        public int activeSkillCD;

        public BattleNormalSetVO()
        {
        }
    }

}
