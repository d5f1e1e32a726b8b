/*
 * Defines one boss by ID and bossLv: its hero and model, a bossNameId string, a portrait, two
 * skill IDs, combat stats from attack and hp through storm, and a dialogueId. Every numeric value
 * is stored as an int.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class ArmyBossTemplateVO
    {
        public int ID;
        public int bossLv;
        public int heroId;
        public string bossNameId;
        public int model;
        public int headPortrait;
        public int attack;
        public int hp;
        public int skill1;
        public int skill2;
        public int hit;
        public int dodge;
        public int crit;
        public int critDamage;
        public int tenacity;
        public int block;
        public int blockValue;
        public int storm;
        public int dialogueId;

        public ArmyBossTemplateVO()
        {
        }
    }
}
