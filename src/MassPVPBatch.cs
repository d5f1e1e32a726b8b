/*
 * Holds the heroes for a mass PvP round in one list per side and hands them out for spawning as
 * battle time passes. AddHero maps a tower ID to a slot that fixes the hero's path and spawn time.
 * InitData marks every hero unspawned again, and CheckSpawnHero releases due heroes one per call.
 */
using System.Collections.Generic;

public class MassPVPHeroData
{
    public HeroTemplateVO heroTmpl;
    public HeroAttributeBean heroServerData;
    public int pathID;
    public int towerID;
    public bool isMyHero;
    public float spawnTime;
    public bool isSpawned;
}

public class MassPVPData
{
    private const int TOWER_COUNT = 9;
    private const float SPAWN_INTERVAL = 1f;
    public bool allHeroSpawed = false;
    public List<MassPVPHeroData> myHeroList = new List<MassPVPHeroData>();
    public List<MassPVPHeroData> enemyHeroList = new List<MassPVPHeroData>();

    private static int[] MY_PATH_ID = new int[] { 1, 0, 2, 1, 0, 2, 1, 0, 2 };
    private static int[] ENEMY_PATH_ID = new int[] { 4, 3, 5, 4, 3, 5, 4, 3, 5 };
    private static int[] SPAWN_TIME = new int[] { 0, 0, 0, 2, 2, 2, 3, 3, 3 };

    public void Init()
    {

    }

    /// <summary>
    /// Tower IDs 1–9 and 11–19 map to slots 0–8. Example: tower 12 gives slot 1, which has spawn
    /// time 0 and path 0 for the player or 3 for the enemy; tower 7 gives slot 6, spawn time 3 and
    /// path 1.
    /// </summary>
    public MassPVPHeroData AddHero(bool isMy, int towerID, TowerHeroData towerHeroData)
    {
        MassPVPHeroData data = new MassPVPHeroData();
        data.heroTmpl = towerHeroData.heroTemp;
        data.heroServerData = towerHeroData.heroBean;
        data.towerID = towerID;
        data.isMyHero = isMy;
        int tempTowerID = towerID < 10 ? towerID - 1 : towerID - 11;
        data.spawnTime = SPAWN_TIME[tempTowerID];
        if (isMy)
        {
            data.pathID = MY_PATH_ID[tempTowerID];
            myHeroList.Add(data);
        }
        else
        {
            data.pathID = ENEMY_PATH_ID[tempTowerID];
            enemyHeroList.Add(data);
        }

        return data;
    }
    /// <summary>
    /// Removes only the first hero with that ID. The break is needed because changing a List during
    /// foreach makes the next step of the loop throw.
    /// </summary>
    public void RemoveHero(bool isMy, int heroID)
    {
        if (isMy)
        {
            foreach (MassPVPHeroData data in myHeroList)
            {
                if (data.heroTmpl.heroID == heroID)
                {
                    myHeroList.Remove(data);
                    break;
                }
            }
        }
        else
        {
            foreach (MassPVPHeroData data in enemyHeroList)
            {
                if (data.heroTmpl.heroID == heroID)
                {
                    enemyHeroList.Remove(data);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Resets spawn state so the same lists can be replayed for a new round; allHeroSpawed is reset
    /// only here.
    /// </summary>
    public void InitData()
    {
        allHeroSpawed = false;
        foreach (MassPVPHeroData data in myHeroList)
        {
            data.isSpawned = false;
        }
        foreach (MassPVPHeroData data in enemyHeroList)
        {
            data.isSpawned = false;
        }
    }

    /// <summary>
    /// Returns at most one hero per call, the player's side first, and marks it spawned. Callers
    /// must keep calling until it returns null to release every hero due at battleTime.
    /// </summary>
    public MassPVPHeroData CheckSpawnHero(float battleTime)
    {
        foreach (MassPVPHeroData data in myHeroList)
        {
            if (!data.isSpawned && data.spawnTime <= battleTime)
            {
                data.isSpawned = true;
                return data;
            }
        }

        foreach (MassPVPHeroData data in enemyHeroList)
        {
            if (!data.isSpawned && data.spawnTime <= battleTime)
            {
                data.isSpawned = true;
                return data;
            }
        }
        return null;
    }
}
