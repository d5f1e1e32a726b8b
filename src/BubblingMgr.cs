/*
 * Manages battle speech bubbles from two sources. Repeating timers started by StartShowBubbling
 * pick a random living monster, the current boss or a random hero and show a random line from that
 * actor's bubble group. Scripted dialogue templates for the current wave are either shown at once
 * or queued with a countdown that Update drains. Both paths take a BubblingItem from a pool that
 * reuses inactive children before instantiating the prefab, and StopShowBubbling cancels the
 * timers, empties the queues and destroys the pool.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;

public class BubblingMgr : MonoBehaviour
{
    public GameObject bubblePreafab;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so GetInstance returns null outside that window.
    /// </summary>
    private static BubblingMgr instance;

    /// <summary>
    /// Delayed dialogues are kept in a linked list so that expired entries can be removed while
    /// Update walks it.
    /// </summary>
    private LinkedList<BubbleDialogueData> waitingDlgList = new LinkedList<BubbleDialogueData>();
    private List<BubbleDialogueTemplateVO> preparedDlgList = new List<BubbleDialogueTemplateVO>();
    /// <summary>
    /// Wave whose templates currently fill preparedDlgList; 0 means no wave has been cached.
    /// </summary>
    private int preparedWaveId = 0;

    /// <summary>
    /// Scratch list that CheckBubblingTargetType rebuilds on every bubble check.
    /// </summary>
    List<BubbleTemplateVO> bubbleLibiary = new List<BubbleTemplateVO>();
    private List<BubblingItem> bubbleCacheList = new List<BubblingItem>();        //气泡缓存池

    /// <summary>
    /// Intervals in seconds for the repeating checks; each one also serves as the delay before the
    /// first call.
    /// </summary>
    private float monsterTimer = 15f;
    private float bossTimer = 15f;
    private float heroTimer = 20f;

    public static BubblingMgr GetInstance()
    {
        return instance;
    }

	void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {

        ClearUnusedObjs();

        instance = null;

    }

    /// <summary>
    /// Destroys every pooled bubble object, then asks Unity to unload assets that are no longer
    /// referenced.
    /// </summary>
    private void ClearUnusedObjs()
    {
        for (int i = 0; i < bubbleCacheList.Count; i++)
        {
            Destroy(bubbleCacheList[i].gameObject);
        }

        bubbleLibiary.Clear();
        bubbleCacheList.Clear();

        Resources.UnloadUnusedAssets();
    }

    #region UI_气泡

    public void StartShowBubbling(BubbleDialogueOpenEvent tempEvent, int tempWaveID)
    {
        // The method names are passed as strings, so renaming a Check method silently breaks both
        // these calls and the CancelInvoke calls in StopShowBubbling.
        InvokeRepeating("CheckTimeShowMonsterBubbling", monsterTimer, monsterTimer);

        InvokeRepeating("CheckTimeShowBossBubbling", bossTimer, bossTimer);

        InvokeRepeating("CheckTimeShowHeroBubbling", heroTimer, heroTimer);
		TryOpenBubbleDialogue(tempEvent, tempWaveID);

    }

    public void StopShowBubbling()
    {
        
        CancelInvoke("CheckTimeShowMonsterBubbling");
        CancelInvoke("CheckTimeShowBossBubbling");
        CancelInvoke("CheckTimeShowHeroBubbling");

        // Clearing the queue drops any scripted dialogue that is still counting down.
        waitingDlgList.Clear();
        preparedDlgList.Clear();
        // The reset forces the next TryOpenBubbleDialogue call to filter the templates again.
        preparedWaveId = 0;

        

        ClearUnusedObjs();

    }

    private void CheckTimeShowMonsterBubbling()
    {
        if (LevelManagerBattle.GetMonsterList().Count > 0)
        {
            // Random.Range with int bounds excludes the maximum, so the index is always inside the
            // list.
            int monsterIndex = UnityEngine.Random.Range(0, LevelManagerBattle.GetMonsterList().Count);

            ActorAIBase monsterAI = LevelManagerBattle.GetMonsterList()[monsterIndex];

            // A picked boss or unavailable monster just skips this tick without retrying, so
            // monster bubbles appear irregularly.
            if (monsterAI.isBoss == false && monsterAI.IsAvaliable()) //可能会挂掉
            {
                CheckBubblingGroup(monsterAI);
            }



        }
    }


    private void CheckTimeShowBossBubbling()
    {
		// The boss has its own timer, which is why the monster check excludes bosses.
		ActorAIBase bossAI = LevelManagerBattle.curBossAI;

		if (bossAI != null)
		{
			CheckBubblingGroup(bossAI);

		}
    }

    private void CheckTimeShowHeroBubbling()
    {
        if (LevelManagerBattle.GetHeroList().Count <= 0)
        {
            return;
        }

        int heroIndex = UnityEngine.Random.Range(0, LevelManagerBattle.GetHeroList().Count);

        ActorAIBase heroAI = LevelManagerBattle.GetHeroList()[heroIndex];

        if (heroAI.IsAvaliable()) //可能会挂掉
        {
            CheckBubblingGroup(heroAI);
        }
    }

    /// <summary>
    /// Heroes take the group from their hero template and monsters from their enemy template; any
    /// other actor type yields 0, which disables bubbles.
    /// </summary>
    private int GetBubbleGroupID(ActorAIBase actor)
    {
		HeroAI heroAI = actor as HeroAI;
		if (heroAI != null)
		{
			return heroAI.heroTemp.bubbleGroupID;
		}

		MonsterAI monsterAI = actor as MonsterAI;
		if (monsterAI != null)
		{
            return monsterAI.enemyTemp.bubbleGroupID;
		}

        return 0;
    }

    //情绪气泡
    private void CheckBubblingGroup(ActorAIBase actor)
    {
        int bubbleGroupID = this.GetBubbleGroupID(actor);
        // A group ID of zero or below means the actor has no bubble lines.
        if (bubbleGroupID <= 0)
        {
            return;
        }

        CheckBubblingTargetType(bubbleGroupID);

        // When the group has no templates, Range(0, 0) returns 0 and the bound check below returns
        // early.
        int bubblingGroupIndex = UnityEngine.Random.Range(0, bubbleLibiary.Count);
        if (bubblingGroupIndex >= bubbleLibiary.Count)
        {
            return;
        }

        BubbleTemplateVO bubbleOpen = bubbleLibiary[bubblingGroupIndex];
        if (bubbleOpen == null)
        {
            return;
        }

        // SetPosAndDes activates the pooled item right away, so a second request in the same frame
        // gets a different item.
        BubblingItem cat = ShowCacheToCur();
        cat.SetPosAndDes(bubbleOpen.textID, actor);
    }

    /// <summary>
    /// Scans the whole bubble table linearly on every call.
    /// </summary>
    private void CheckBubblingTargetType(int tempBubblingID)
    {
        bubbleLibiary.Clear();   //每次检测都要清掉原来缓存表

        for (int i = 0; i < BubbleTemplateVODataCenter.instance.array.Length; i++)
        {
            BubbleTemplateVO bubbleTab = BubbleTemplateVODataCenter.instance.array[i];
            if (bubbleTab.BubbleGroupID == tempBubblingID)
            {
                bubbleLibiary.Add(bubbleTab);
            }
        }
    }

    /// <summary>
    /// 优先取用结束展示后的已激活气泡
    /// </summary>
    private BubblingItem ShowCacheToCur()
    {
        // The first inactive pooled item wins. If all items are showing or the pool is empty, a
        // new clone is added, so the pool grows to the peak number of bubbles shown at once.
        int bubbleIndex = 0;
        bool isAvaliable = false;

        if (bubbleCacheList.Count > 0)
        {
            for (int i = 0; i < bubbleCacheList.Count; i++)
            {

                if (!bubbleCacheList[i].gameObject.activeSelf)
                {
                    bubbleIndex = i;
                    isAvaliable = true;
                    break;
                }
            }

            if (isAvaliable)
            {
                return bubbleCacheList[bubbleIndex];
            }
            else
            {
                return CloneToCacheList();

            }

        }
        else
        {
            return CloneToCacheList();
        }

    }


    /// <summary>
    /// 克隆到缓存池
    /// </summary>
    private BubblingItem CloneToCacheList()
    {
        BubblingItem bubbleTmp = CloneBubbleItem();

        bubbleCacheList.Add(bubbleTmp);

        return bubbleTmp;
    }

    /// <summary>
    /// 克隆到当前气泡区域
    /// </summary>
    private BubblingItem CloneBubbleItem()
    {
        // The clone is parented under this manager, which ClearUnusedObjs relies on through the
        // pool list, and its local scale is reset to one after reparenting.
        GameObject item = (GameObject)Instantiate(bubblePreafab);
        item.transform.parent = transform;
        item.transform.localScale = Vector3.one;

        return item.GetComponent<BubblingItem>();
    }
    #endregion

    #region
    
    public void TryOpenBubbleDialogue(BubbleDialogueOpenEvent tempEvent, int tempWaveID)
    {
        // Templates are filtered again only when the wave changes; repeated calls for the same
        // wave reuse the cached list.
        if (preparedWaveId != tempWaveID)
        {
            preparedDlgList.Clear();

            foreach (BubbleDialogueTemplateVO tmpl in BubbleDialogueTemplateVODataCenter.instance.array)
            {
                if (tmpl.wave == tempWaveID)
                {
                    preparedDlgList.Add(tmpl);
                }
            }
            preparedWaveId = tempWaveID;
        }

        // Only the StartBattle event schedules dialogues; any other event only refreshes the
        // cache.
        if (tempEvent == BubbleDialogueOpenEvent.StartBattle)
        {
            foreach (BubbleDialogueTemplateVO tmpl in preparedDlgList)
            {
                StartBubbleDialogue(tmpl);
            }
        }
    }

    /// <summary>
    /// 读表判断开始对话
    /// </summary>
    public void StartBubbleDialogue(BubbleDialogueTemplateVO tmpl)
    {
        if (tmpl == null)
        {
            return;
        }

        // openTime is in milliseconds. For example, 2500 queues the dialogue with a 2.5-second
        // countdown, while 0 or less shows it at once.
        if (tmpl.openTime <= 0)
        {
            ShowItem(tmpl);
        }
        else
        {
            BubbleDialogueData data = new BubbleDialogueData();
            data.tmpl = tmpl;
            data.countdown = tmpl.openTime / 1000f;
            waitingDlgList.AddLast(data);
        }
    }

    void Update()
    {
        if (waitingDlgList.Count > 0)
        {
            LinkedListNode<BubbleDialogueData> cur = waitingDlgList.First;

            while (cur != null)
            {
                BubbleDialogueData dlgData = cur.Value;
                dlgData.countdown -= Time.deltaTime;
                if (dlgData.countdown <= 0)
                {
                    // Advance before removing: a removed node's Next is null, which would end the
                    // walk early.
                    LinkedListNode<BubbleDialogueData> next = cur;
                    cur = cur.Next;
                    waitingDlgList.Remove(next);

                    // Each expired entry is shown separately, so several expiring in one frame
                    // each get their own bubble.
                    ShowItem(dlgData.tmpl);
                }
                else
                {

                    cur = cur.Next;
                }
            }
        }
    }

    /// <summary>
    /// 在场景中显示创建并显示一条从哪来的气泡对话
    /// </summary>
    public void ShowItem(BubbleDialogueTemplateVO tmpl)
    {
        if (tmpl == null)
            return;

        // The first character of speaker is a digit giving the type: 1 for a monster, 2 for a
        // hero, 3 for an end point. For types 1 and 2 the ID starts after one more character, so a
        // speaker of "1:2005" parses 2005.
        int bubbleType = tmpl.speaker[0] - '0';
        // Any other type matches no case, and nothing is shown.
        switch (bubbleType)
        {
            case 1:
                {
                    int monsterID = 0;
                    int.TryParse(tmpl.speaker.Substring(2), out monsterID);
                    // TryParse leaves 0 on failure, so an unparsable ID or a zero ID is logged and
                    // skipped.
                    if (monsterID == 0)
                    {
                        Debug.LogError("parse monsterID failed");
                        return;
                    }

                    ActorAIBase monsterAI = LevelManagerBattle.instance.GetEnemyById(monsterID);
                    // The actor is not on the field right now, so the dialogue is dropped without
                    // a log.
                    if (monsterAI == null)
                    {
                        return;
                    }

                    ShowCacheToCur().SetPosAndDes(tmpl.textID, monsterAI);
                }
                    break;
            case 2:
                {
                    int heroID = 0;
                    int.TryParse(tmpl.speaker.Substring(2), out heroID);
                    if (heroID == 0)
                    {
                        Debug.LogError("parse heroID failed");
                        return;
                    }

                    ActorAIBase heroAI = LevelManagerBattle.instance.GetHeroById(heroID);
                    if (heroAI == null)
                    {
                        return;
                    }

                   ShowCacheToCur().SetPosAndDes(tmpl.textID, heroAI);
                }
                    break;
            case 3:
                {
                    // The end point closest to the world origin acts as the speaker.
                    EndPointAI endPoint = LevelManagerBattle.FindClosestEndPoint(Vector3.zero);
                    ShowCacheToCur().SetPosAndDes(tmpl.textID, endPoint);
                }
                    break;
        }
    }



    #endregion
}
