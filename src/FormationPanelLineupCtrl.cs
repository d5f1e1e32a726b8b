/*
 * Keeps a local copy of the arena formation and shows it on the row of hero item controls. OnOpen
 * rebuilds myFormation from ArenaDataCenter as nine entries indexed by position, with index 0
 * unused. It then selects the first item and subscribes to hero and equipment updates. OnClose
 * unsubscribes and writes changes back through SaveFormation. UpHero places a hero and
 * OnExhangeHeroPos swaps two positions; both edit myFormation, refresh the items and send a
 * request to the server right away. Every selection change is passed to formationPanel, which
 * updates the attribute view.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class FormationPanelLineupCtrl : MonoBehaviour
{
    public FormationPanel formationPanel;
    public UILabel totalCount;
    public List<ArenaUpHeroItemCtrl> arenaUpHeroItemList;
    public MoveToTargetAnimation portraitMoveAnimation;
    public UIParticleEffect portraitMovingEffect;
    public UIParticleEffect portraitMoveEndEffect;

    /// <summary>
    /// Entry i holds the hero at position i. Swaps move these entry objects between positions, and
    /// SaveFormation adds the same objects to the stored list.
    /// </summary>
    public List<ArenaEmbattleInfo> myFormation = new List<ArenaEmbattleInfo>(9);

    /// <summary>
    /// maxHeroCount comes from the player's level template and caps the usable positions.
    /// upHeroCount counts filled positions within that cap and is set by RefreshUpHeroList.
    /// </summary>
    protected int maxHeroCount = 0;
    protected int upHeroCount = 0;
    
    private ArenaUpHeroItemCtrl selectedUpHero;

    public void OnOpen()
    {
        PlayerExpTemplateVO vo = StaticDataCenter.GetPlayerExpTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv);
        if (vo != null)
        {
            // With no template, maxHeroCount keeps its previous value, which is 0 on the first
            // open.
            maxHeroCount = vo.pvpPlayer;
        }

        for (int i = 0; i < arenaUpHeroItemList.Count; i++)
        {
            // Item i gets position i + 1 and is locked beyond maxHeroCount. With a cap of 5, the
            // items at positions 6 and up are locked.
            arenaUpHeroItemList[i].Init(i + 1, i + 1 > maxHeroCount, OnExhangeHeroPos);
        }

        myFormation.Clear();
        for (int i = 0; i < 9; i++)
        {
            ArenaEmbattleInfo ai = new ArenaEmbattleInfo();
            ai.heroId = 0;
            ai.heroKey = 0;
            ai.index = 0;
            myFormation.Add(ai);
        }

        List<ArenaEmbattleInfo> formation = ArenaDataCenter.GetMyFormation();
        for (int i = 0; i < formation.Count; i++)
        {
            ArenaEmbattleInfo info = formation[i];
            // Positions outside 1–8 are logged and skipped, since entry 0 is unused and the list
            // has nine entries.
            if (info.index <= 0 || info.index >= myFormation.Count)
            {
                Debug.LogError("Invalide positon: " + info.index);
                continue;
            }
            myFormation[info.index].heroKey = info.heroKey;
            myFormation[info.index].heroId = info.heroId;
        }
        LogFormation(myFormation);

        // Clearing the old selection first lets OnHeroUpItemClicked below treat the first item as
        // a new choice.
        if (selectedUpHero != null)
        {
            selectedUpHero.Select(false);
        }
        selectedUpHero = null;
        RefreshUpHeroList();

        // Select the first hero in formation
        selectedUpHero = null;
        OnHeroUpItemClicked(arenaUpHeroItemList[0]);
        
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated, true);
        DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, OnEquipmentDataUpdate, true);
        DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, OnEquipmentDataUpdate, true);
    }

    public void OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, OnEquipmentDataUpdate);
        DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, OnEquipmentDataUpdate);

        SaveFormation();
    }
    
    public void RefreshUpHeroList()
    {
        upHeroCount = 0;
        // Skip the initial 0 element
        for (int i = 1; i <= maxHeroCount; i++)
        {
            // Needs maxHeroCount of at most 8 and at least that many items, since position i maps
            // to myFormation[i] and to item i - 1.
            ArenaEmbattleInfo info = myFormation[i];
            if (info.heroId > 0)
            {
                ++upHeroCount;
                arenaUpHeroItemList[i - 1].SetData(HeroDataCenter.GetHeroDataByHeroKey(info.heroKey));
            }
            else
            {
                arenaUpHeroItemList[i - 1].SetData(null);
            }
            arenaUpHeroItemList[i - 1].Select(selectedUpHero == arenaUpHeroItemList[i - 1]);
        }
        // Shows free positions over the cap, e.g. 3 heroes placed with a cap of 5 gives "2/5".
        totalCount.text = string.Format("{0}/{1}", maxHeroCount - upHeroCount, maxHeroCount);
    }

    public void SaveFormation()
    {
        // An empty lineup is never saved: the player gets a tip and the stored formation is left
        // as it was.
        if (upHeroCount <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_Arena_FormationCannotBeEmpty"), true);
            return;
        }

        // Compare with origin
        List<ArenaEmbattleInfo> origin = ArenaDataCenter.GetMyFormation();
        bool save = false;
        int myFormationUseCount = 0;
        for (int i = 0; i < myFormation.Count; i++)
        {
            if (myFormation[i].heroId > 0)
                myFormationUseCount++;
        }

        // A different hero count means a change. With equal counts, each stored entry is compared
        // by hero id at its own position, and the first mismatch marks a change.
        if (myFormationUseCount != origin.Count)
        {
            save = true;
        }
        else
        {
            for (int i = 0; i < origin.Count; i++)
            {
                ArenaEmbattleInfo info = origin[i];
                if (myFormation[info.index].heroId != info.heroId)
                {
                    save = true;
                    break;
                }
            }
        }

        // On a change, the stored list is cleared and refilled with the filled entries from
        // position 1 up. Each entry gets its position written into it, and then ArenaDataCenter is
        // notified.
        if (save)
        {
            origin.Clear();
            for (int i = 1; i < myFormation.Count; i++)
            {
                ArenaEmbattleInfo info = myFormation[i];
                if (info.heroId > 0)
                {
                    info.index = i;
                    origin.Add(info);
                }
            }

            ArenaDataCenter.OnMyFormationUpdated();
        }

        LogFormation(origin);
    }

    /// <summary>
    /// Set selected hero with new data
    /// </summary>
    /// <param name="data"></param>
    public void UpHero(HeroData data)
    {
        // Needs selectedUpHero to be set. Its thisIndex is the formation position being filled.
        selectedUpHero.SetData(data);
        ArenaEmbattleInfo info = myFormation[selectedUpHero.thisIndex];
        info.heroKey = data.heroServerData.key;
        info.heroId = (int)data.heroServerData.heroId;
        OnHeroUpItemClicked__(selectedUpHero, true);

        // Save change to server
        // Send an immdiate request to server to save player's formation
        HeronewCGMessage.CG_Change_Hero(selectedUpHero.thisIndex, data.heroServerData.key);

        LogFormation(myFormation);
    }

    public void OnServerReceivedChangeHero()
    {
        // Refreshes the items and sends the current selection to the panel again with forceUpdate,
        // so the attribute view shows new data. Nothing happens while the panel is inactive.
        if (!MUtils.IsActive(formationPanel.transform)) return;

        RefreshUpHeroList();
        OnHeroUpItemClicked__(selectedUpHero, true);
    }

    public void OnHeroDataUpdated(params object[] args)
    {
        if (!MUtils.IsActive(formationPanel.transform)) return;

        OnServerReceivedChangeHero();
    }

    public void OnEquipmentDataUpdate(params object[] args)
    {
        if (!MUtils.IsActive(formationPanel.transform)) return;

        OnServerReceivedChangeHero();
    }

    public void OnHeroUpItemClicked(ArenaUpHeroItemCtrl ctrl)
    {
        OnHeroUpItemClicked__(ctrl, false);
    }

    private void OnHeroUpItemClicked__(ArenaUpHeroItemCtrl ctrl, bool forceUpdate)
    {
        // Clicking the item that is already selected does nothing unless forceUpdate is set.
        // Callers use forceUpdate to send fresh data for the same item.
        if (ctrl == selectedUpHero && !forceUpdate) return;
        if (selectedUpHero != null)
        {
            selectedUpHero.Select(false);
        }

        selectedUpHero = ctrl;
        selectedUpHero.Select(true);
        formationPanel.OnSelectedHeroChanged(ctrl);
    }

    public void OnHeroPortraitMoveEnd()
    {
        RefreshUpHeroList();
        portraitMovingEffect.Stop();
        portraitMoveEndEffect.Play();
    }

    public void OnExhangeHeroPos(int draggedHeroPos, int targetHeroPos)
    {
        // Positions are 1-based. The drag ends with no change if the target is past the last item,
        // is locked or is empty.
        if (targetHeroPos > arenaUpHeroItemList.Count || arenaUpHeroItemList[targetHeroPos - 1].isLocked)
            return;

        if (myFormation[targetHeroPos].heroId == 0)
            return;

        // Swaps the entry objects, so after the refresh the items at these two positions show each
        // other's heroes.
        ArenaEmbattleInfo t = myFormation[draggedHeroPos];
        myFormation[draggedHeroPos] = myFormation[targetHeroPos];
        myFormation[targetHeroPos] = t;

        RefreshUpHeroList();

        // The selection stays on the same item. If that item's position was part of the swap, the
        // panel is refreshed for the hero now there.
        if (targetHeroPos == selectedUpHero.thisIndex || draggedHeroPos == selectedUpHero.thisIndex)
        {
            OnHeroUpItemClicked__(selectedUpHero, true);
        }

        HeronewCGMessage.CG_Exchange_Hero_Index(targetHeroPos, draggedHeroPos);

        LogFormation(myFormation);
    }

    public static bool hasDidSave = false;
    public static void OnFormationDataReceived()
    { 
        // Shows the save-success tip only when hasDidSave is set, then clears the flag so the tip
        // appears once for each time it is set.
        if (hasDidSave)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_General_SaveSucceed"), true);
            hasDidSave = false;
        }
    }
       
    private void LogFormation(List<ArenaEmbattleInfo> list)
    {
    }
}
