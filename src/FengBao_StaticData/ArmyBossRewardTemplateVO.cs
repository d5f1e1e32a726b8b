/*
 * Keyed by ID and bossLv, this row holds drop and reward references for first kill, repeat kill,
 * challenge and fnalBlow as plain ints.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class ArmyBossRewardTemplateVO
    {
        public int ID;
        public int bossLv;
        public int firstKill;
        public int dropId;
        public int dropNum;
        public int repeatKill;
        public int challengeAward;
        public int fnalBlow;

        public ArmyBossRewardTemplateVO()
        {
        }
    }
}
