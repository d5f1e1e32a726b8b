/*
 * Scene component for one level. It holds its root transforms, background layers, buildings, UI
 * position marks and the marks found under it. Awake registers the static instance and makes this
 * transform the fallback for any unset root. InitMark scans child marks into typed lists.
 * BeginLoadMarkAssets then requests their assets, and callbacks instantiate each asset under its
 * mark. Release drops the asset references and clears the lists, and OnDestroy runs it. InitMark
 * must run before BeginLoadMarkAssets and before BoxManager reads boxMarkList.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// level的物体表示，包括地区动态物体，地图标记
/// </summary>
[System.Serializable]
public class SceneLayerData
{
	public Transform layer;
	public float moveFactor;
	/// <summary>
	/// Filled in Start from the layer's world position.
	/// </summary>
	[HideInInspector]
	public Vector3 initialLayerPos;
}

public class LevelInfo : MonoBehaviour
{
    /// <summary>
    /// Set by the most recent Awake and cleared in OnDestroy only if it still points to this
    /// object.
    /// </summary>
    public static LevelInfo instance;
    //根节点类型
    public Transform effectRoot;                //效果物
    public Transform dynamicRoot;   //动态物体
    public Transform heroRoot;                  //英雄
    public Transform enemyRoot;             //敌人

    //背景层
    public List<SceneLayerData> sceneLayerList;

    //建筑物
    public IrregularObject[] buildingArray;

    //动态层
    public SceneUIPosMark[] sceneUIPosMarkArray;

    //可视边界
    public Vector2 backgroundSize;

	//可缩放区间
	public float zoomUpperLimit = 2f;
	public float zoomLowerLimit = 1f;
	
    //NPC
    [HideInInspector]
    public NpcMark npcMark;

    //标记物
    [HideInInspector]
    public List<BackgroundMark> backGroundMarkList = new List<BackgroundMark>();//场景包含的背景物体
    [HideInInspector]
    public List<EndPointMark> endMarkList = new List<EndPointMark>();
    [HideInInspector]
    public List<InteractiveMark> interactiveList = new List<InteractiveMark>();//场景可交互的物体
    [HideInInspector]
    public List<DecorationMark> decorationList = new List<DecorationMark>();//装饰物,无动画完全静止的物体
    [HideInInspector]
    public List<RoadMapMark> roadMapMarkList = new List<RoadMapMark>();//地图
    [HideInInspector]
    public List<BoxMark> boxMarkList = new List<BoxMark>();//PVP 资源点
    [HideInInspector]
    public List<TowerMark> towerMarkList = new List<TowerMark>();//PVP 能量塔
    [HideInInspector]
    public List<FunctionNpcMark> funcNpcMarkList = new List<FunctionNpcMark>();//npc
	[HideInInspector]
	public List<TriggerMark> triggerMarkList = new List<TriggerMark>();//trigger

	public static LevelInfo GetInstance()
	{
        return instance;
	}

	public static Transform GetEffectRoot()
	{
        // Returns null when no level is loaded; callers parent effects to it directly.
        if (instance != null)
        {
            return instance.effectRoot;
        }
        return null;
	}

    void Awake()
    {
        instance = this;
        // Every root left empty in the inspector falls back to this object's transform, so roots
        // are not null after Awake.
        if(dynamicRoot == null)
        {
            dynamicRoot = this.transform;
        }
        if(effectRoot == null)
        {
            effectRoot = this.transform;
        }
        if(enemyRoot == null)
        {
            enemyRoot = this.transform;
        }
        if(heroRoot == null)
        {
            heroRoot = this.transform;
        }
    }

    void OnDestroy()
    {
        Release();
        // Clearing only when it still points here keeps a newer level's instance if one already
        // registered.
        if (instance == this)
        {
            instance = null;
        }
    }
	// Use this for initialization
	void Start ()
    {
        SpareInstance();
	}

    private void SpareInstance()
    {
        if (dynamicRoot == null)
        {
            return;
        }

        if (sceneLayerList != null)
        {
            foreach (SceneLayerData sceneLayerData in sceneLayerList)
            {
                // Records starting positions in Start, after Awake has run on all objects; every
                // listed layer needs a Transform assigned.
                sceneLayerData.initialLayerPos = sceneLayerData.layer.position;
            }
        }     
    }

    // 根据functionId获取'标签-建筑物'之间的一一对应关系
    public IrregularObject GetBuildingByFunctionID(int functionID)
    {
        // Returns the first building with a matching functionID, or null when there is no array or
        // no match.
        if (buildingArray != null)
        {
            foreach (IrregularObject irregularObject in buildingArray)
            {
                if (irregularObject.functionID == functionID)
                {
                    return irregularObject;
                }
            }
        }
        return null;
    }

    public IrregularObject GetBuildingByBuildingName(EmBuildingName buildingName)
    {
        if (buildingArray != null)
        {
            foreach (IrregularObject irregularObject in buildingArray)
            {
                if (irregularObject.buldingName == buildingName)
                {
                    return irregularObject;
                }
            }
        }
        return null;
    }

    public SceneUIPosMark GetSceneUIPosMark(int markId) 
    {
        // Linear search returning the first mark with this id, or null.
        for(int i = 0; i < sceneUIPosMarkArray.Length; ++i)
        {
            if( sceneUIPosMarkArray[i].id == markId)
            {
                return sceneUIPosMarkArray[i];
            }
        }
        return null;
    }

    public void InitMark()
    {
        // Passing true also collects marks on inactive children.
        InstanceMark[] markArray = GetComponentsInChildren<InstanceMark>(true);

        foreach (InstanceMark mark in markArray)
        {
            if (mark != null)
            {
                // Types are compared exactly, so a subclass of any listed mark falls through every
                // branch. NpcMark keeps only the last one found.
                if (typeof(TowerMark) == mark.GetType())
                {
                    this.towerMarkList.Add(mark as TowerMark);
                }
                else if (typeof(NpcMark) == mark.GetType())
                {
                    this.npcMark = mark as NpcMark;
                }
                else if (typeof(InteractiveMark) == mark.GetType())
                {
                    this.interactiveList.Add(mark as InteractiveMark);
                }
                else if (typeof(BackgroundMark) == mark.GetType())
                {
                    this.backGroundMarkList.Add(mark as BackgroundMark);
                }
                else if (typeof(DecorationMark) == mark.GetType())
                {
                    this.decorationList.Add(mark as DecorationMark);
                }
                else if (typeof(EndPointMark) == mark.GetType())
                {
                    this.endMarkList.Add(mark as EndPointMark);
                }
                else if (typeof(RoadMapMark) == mark.GetType())
                {
                    this.roadMapMarkList.Add(mark as RoadMapMark);
                }
                else if (typeof(BoxMark) == mark.GetType())
                {
					// A box mark id of 0 means the slot is free for BoxManager.GenerateBox.
					mark.id = 0;
                    this.boxMarkList.Add(mark as BoxMark);
                }
                else if (typeof(FunctionNpcMark) == mark.GetType())
                {
                    this.funcNpcMarkList.Add(mark as FunctionNpcMark);
                }
				else if (typeof(TriggerMark) == mark.GetType())
				{
					this.triggerMarkList.Add(mark as TriggerMark);
				}
            }
        }
    }

    public void Release()
    {
            // Only the four lists whose assets are loaded have their reference counts lowered; the
            // other lists are only cleared.
            for (int i = 0; i < interactiveList.Count; i++)
            {
                AssetBundleLoader.RemoveAssetRefCount(interactiveList[i]);
            }
            interactiveList.Clear();

            for (int i = 0; i < decorationList.Count; i++)
            {
                AssetBundleLoader.RemoveAssetRefCount(decorationList[i]);
            }
            decorationList.Clear();

            for (int i = 0; i < roadMapMarkList.Count; i++)
            {
                AssetBundleLoader.RemoveAssetRefCount(roadMapMarkList[i]);
            }
            roadMapMarkList.Clear();

            for (int i = 0; i < backGroundMarkList.Count; i++)
            {
                AssetBundleLoader.RemoveAssetRefCount(backGroundMarkList[i]);
            }
            backGroundMarkList.Clear();
        npcMark = null;
        
        towerMarkList.Clear();
        endMarkList.Clear();
        boxMarkList.Clear();
        funcNpcMarkList.Clear();
		triggerMarkList.Clear();
    }
    /// <summary>
    /// 装载mark
    /// </summary>
    public void BeginLoadMarkAssets()
    {
        // A load is requested only when InstanceMarkManager reports a bundle name for the mark;
        // road maps are built from data without a load.
        for (int i = 0; i < this.backGroundMarkList.Count; ++i)
        {
            BackgroundMark mark = this.backGroundMarkList[i];
            if (InstanceMarkManager.GetInstance().GetAssetBundleName(mark))
            {
                AssetBundleLoader.GetInstance().LoadAssetMark(mark, this.InstanceBackgroundMarks);
             }
        }

        for (int i = 0; i < this.interactiveList.Count; ++i)
        {
            InteractiveMark mark = this.interactiveList[i];
            if (InstanceMarkManager.GetInstance().GetAssetBundleName(mark))
            {
                AssetBundleLoader.GetInstance().LoadAssetMark(mark, this.InstanceInteractiveMarks);
            }
        }

        for (int i = 0; i < this.decorationList.Count; ++i)
        {
            DecorationMark mark = this.decorationList[i];
            if (InstanceMarkManager.GetInstance().GetDecorationAssetBundleName(mark))
            {
                AssetBundleLoader.GetInstance().LoadAssetMark(mark, this.InstanceDecorationMarks);
            }
        }

        for (int i = 0; i < this.roadMapMarkList.Count; ++i)
        {
            RoadMapMark mark = this.roadMapMarkList[i];
			InstanceRoadMapMarks(mark);
        }
    }
    /// <summary>
    /// 実例化背景物件
    /// </summary>
    /// <param name="mark"></param>
    public virtual void InstanceBackgroundMarks(InstanceMark mark)
    {
        // The loader may call back with null; such marks are skipped.
        if(null != mark)
        {
            InstanceMark(mark);
        }
    }

    public void InstanceInteractiveMarks(InstanceMark mark )
    {
        if (mark != null)
        {
            GameObject gameObject = InstanceMark(mark);
            // Interactive marks also get an InteractiveAI component set up with the mark's id.
            InteractiveAI interactiveTrigger = gameObject.AddComponent<InteractiveAI>();
            interactiveTrigger.Init(mark.id);
        }
    }

     public GameObject InstanceMark(InstanceMark mark)
     {
         // The asset must already be in AssetBundleLoader.assets. The copy is parented under the
         // mark with unit local scale and the mark's layer, and isLoaded is set.
         if (AssetBundleLoader.assets.ContainsKey(mark.mainAsset))
         {
			 Object componentObject = AssetBundleLoader.assets[mark.mainAsset];
             GameObject mapObject = Instantiate(componentObject, mark.transform.position, mark.transform.rotation) as GameObject;
            mapObject.transform.parent = mark.transform;
            mapObject.transform.localScale = Vector3.one;
            mapObject.layer = mark.gameObject.layer;
            mapObject.SetActive(true);
            mark.isLoaded = true;
			

            return mapObject;
         }
         else
         {
             Debug.LogError(mark.gameObject.name + " assets not ContainsKey " + mark.mainAsset);
             return null;
         }
     }


    public void InstanceDecorationMarks(InstanceMark mark)
    {
        // Decoration callbacks assume the mark is a DecorationMark; the render queue is set after
        // the object exists.
        this.InstanceDecoMark(mark as DecorationMark);
        ( mark as DecorationMark).SetRenderQueue();
    }

    public GameObject InstanceDecoMark(InstanceMark mark)
    {
        if (AssetBundleLoader.assets.ContainsKey(mark.mainAsset))
        {
            // The mark's scale is set to one while parenting, so the child keeps the prefab's own
            // scale as its local scale and the mark's scale is then applied on top. With a mark
            // scale of 2, a prefab of scale 1 ends up twice as large instead of being shrunk to
            // 0.5 local.
            Vector3 sd = mark.transform.localScale;
            mark.transform.localScale = Vector3.one;
            Object componentObject = AssetBundleLoader.assets[mark.mainAsset];
            GameObject mapObject = Instantiate(componentObject, mark.transform.position, mark.transform.rotation) as GameObject;
            mapObject.transform.parent = mark.transform;
            mark.transform.localScale = sd;
            mapObject.layer = mark.gameObject.layer;
            mapObject.SetActive(true);
            mark.isLoaded = true;

            return mapObject;
        }
        else
        {
            Debug.LogError(mark.gameObject.name + " assets not ContainsKey " + mark.mainAsset);
            return null;
        }
    }
	/// <summary>
	/// 初始化RoadMap
	/// </summary>
	/// <param name="mark"></param>
    public void InstanceRoadMapMarks(RoadMapMark mark)
    {
        // Road maps build their mesh, then set their render queue.
        mark.InitMesh();
		mark.SetRenderQueue();
    }

	public TowerMark GetTowerMark(int id)
	{
		// Returns the first tower mark with this id, or null.
		foreach(TowerMark mark in towerMarkList)
		{
			if(mark.id == id)
				return mark;
		}
		return null;
	}
	
}
