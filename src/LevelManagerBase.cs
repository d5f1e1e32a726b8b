/*
 * Base level controller whose lifecycle and loading hooks are mostly empty virtuals for subclasses
 * to fill in. It keeps lists of heroes, monsters, end points and preloaded heroes, and finds
 * actors by actorInfo.myId. Building input is a two-step exchange: OnBuildingPress records the
 * pressed object, then OnBuildingClick sends its building name and function ID to
 * OnBuildingFunctionCall. Preloaded heroes are parked hidden under this manager until they are
 * taken back out or unloaded.
 */
using UnityEngine;
using System.Collections.Generic;


public class LevelManagerBase : MonoBehaviour {
    /// <summary>
    /// Backing field for levelInfo, filled on first read.
    /// </summary>
    private LevelInfo _levelInfo;

    /// <summary>
    /// Written by OnBuildingPress and consumed by OnBuildingClick.
    /// </summary>
    protected IrregularObject currentPressSceneObj;
    protected List<ActorAIBase> preloadList = new List<ActorAIBase>();  //还没有被主角使用的预先加载好的道具

    protected List<ActorAIBase> heroList = new List<ActorAIBase>();   //所有的真实主角列表
    protected List<ActorAIBase> monsterList = new List<ActorAIBase>();
    protected List<EndPointAI> endPointList = new List<EndPointAI>();

    public LevelInfo levelInfo
    {
        get
        {
            // While LevelInfo.instance is still null, the fetch is simply retried on the next
            // read.
            if (_levelInfo == null)
            {
                _levelInfo = LevelInfo.instance;
            }
            return _levelInfo;
        }
    }
    

    #region 初始化关卡数据
        
    public virtual void         InitUIPanel()
    {
    }

    public virtual void         InitLevelAttData()
    {
    }

    /// <summary>
    /// 开始游戏，当已经UI开始倒计时后
    /// </summary>
    public virtual void         StartLevel()
    {
    }

    /// <summary>
    /// 在StartLevel之后，当所有文件加载完毕后
    /// </summary>
    public virtual bool         StartLevelOver()
    {
        // The base version reports loading as finished at once.
        return true;
    }

    #endregion
    #region 音效及BGM相关

    public virtual void         LoadSoundFile()
    {
    }

    #endregion


    #region 建筑物交互

    protected virtual void     OnBuildingFunctionCall(EmBuildingName buldingName, int functionID)
    {
    }

    public void OnBuildingPress(IrregularObject obj, bool isPress)
    {
        // A release (isPress false) leaves the stored object, so a later click still fires for the
        // last pressed building.
        if (isPress) currentPressSceneObj = obj;
    }

    public void OnBuildingClick()
    {
        if (currentPressSceneObj != null)
        {
            OnBuildingFunctionCall(currentPressSceneObj.buldingName, currentPressSceneObj.functionID);
            // Cleared so that a second click without a new press does nothing.
            currentPressSceneObj = null;
        }
    }

    #endregion

    public virtual void Release(bool half = false)
    {

    }

    #region 梳理关卡人物 资源加载流程

    /// <summary>
    /// 梳理游戏需要用到的文件上自己全部文件
    /// </summary>
    public virtual void         InitializeLevel()
    {
    }

    /// <summary>
    /// 通知梳理游戏需要用到的主文件
    /// </summary>
    public virtual void         GetMainFilesToBeDownload()
    {
    }

    /// <summary>
    /// 预先加载需要的怪物
    /// </summary>
    public virtual void         PreLoadMonsters()
    {
    }

    /// <summary>
    /// 预先加载主角
    /// </summary>
    public virtual bool PreLoadInHeros(bool force)
    {
        return true;
    }

    public virtual void PreLoadNewGuideHeros()
    {

    }
    #endregion

    #region 通用的Actor 处理包括主角 怪物

    /// <summary>
    /// 通过怪物ID获去真实怪物,与ActorInfo无关
    /// </summary>
    public ActorAIBase GetEnemyById(int id)
    {
        foreach(ActorAIBase monster in monsterList)
        {
            // A linear scan where the first match wins if IDs repeat. It returns null if no
            // monster has the ID.
            if (monster.actorInfo.myId == id) return monster;
        }
        return null;
    }

    /// <summary>
    /// 通过ID获取真实主角,与ActorInfo无关
    /// </summary>
    public ActorAIBase GetHeroById(int id)
    {
        foreach (ActorAIBase hero in heroList)
            if (hero.actorInfo.myId == id) return hero;

        return null;
    }

    /// <summary>
    /// 从预加载列表里拿到Hero
    /// </summary>
    protected ActorAIBase GetHeroFromPreload(int heroID,bool remove = false)
    {
        foreach (ActorAIBase hero in preloadList)
        {
            if (hero.actorInfo.myId == heroID)
            {
                // Removing inside the foreach is fine here because the method returns before the
                // enumerator advances.
                if (remove) preloadList.Remove(hero);
                return hero;
            }
        }
        return null;
    }

    /// <summary>
    /// 把Hero加入到预加载列表里
    /// </summary>
    protected void MoveHeroToPreload(ActorAIBase heroAI)
    {
        // The hero is reset, hidden and reparented under this manager, so it stays out of the
        // scene until it is taken back out.
        heroAI.Clear();

        heroAI.gameObject.SetActive(false);
        heroAI.transform.parent = transform;

        preloadList.Add(heroAI);
    }

    protected void UnloadPreloadHeroRes()
    {
        foreach (ActorAIBase hero in preloadList)
        {
            hero.Release();

            Destroy(hero.gameObject);
        }
        // The list is cleared after the loop, because removing entries during the foreach would
        // throw.
        preloadList.Clear();
    }
    #endregion
}
