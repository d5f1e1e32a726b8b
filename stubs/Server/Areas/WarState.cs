// Stand-in for the game's servers: what the campaign server keeps of a role: each wave fought (stars, fights and resets
// of the day, the PvP check passed), the star chests claimed, the heroes' places per level, the elite and nightmare
// progress with their daily fights bought and used, and the wave the role has started and not yet reported.
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public readonly Dictionary<int, WaveInfo> Waves = new Dictionary<int, WaveInfo>();
        // Level id (elite and nightmare: chapter id * 10 + 1 or 2) → star chests claimed (1-3).
        public readonly Dictionary<int, HashSet<int>> ChestsClaimed = new Dictionary<int, HashSet<int>>();
        public readonly Dictionary<int, List<HeroXYInfo>> HeroPlaces = new Dictionary<int, List<HeroXYInfo>>();
        public int MaxWaveEssence, MaxHardWave;
        public int EliteBought, EliteUsed, HardBought, HardUsed;
        public int StartedWave;

        public WaveInfo Wave(int waveId)
        {
            if (!Waves.TryGetValue(waveId, out WaveInfo wave)) Waves.Add(waveId, wave = new WaveInfo { waveId = waveId });
            return wave;
        }

        public HashSet<int> Chests(int key)
        {
            if (!ChestsClaimed.TryGetValue(key, out HashSet<int> claimed)) ChestsClaimed.Add(key, claimed = new HashSet<int>());
            return claimed;
        }

        public RoleWarBean WarState()
        {
            RoleWarBean bean = WarBean();
            bean.maxWaveEssence = MaxWaveEssence;
            bean.maxHardWave = MaxHardWave;
            bean.eleteWaveBuyTimes = EliteBought;
            bean.eliteWaveUseTimes = EliteUsed;
            bean.hardWaveBuyTimes = HardBought;
            bean.hardWaveUseTimes = HardUsed;
            return bean;
        }
    }
}
