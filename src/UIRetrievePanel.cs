/*
 * Container for the five retrieve tabs: hero split, equipment split, hero rebirth, equipment
 * rebirth and ornament rebirth. It switches between a main view and a chooser sub view. Selecting
 * a tab maps an index to one tab and closes all five before opening it, so only one tab is active
 * at a time. When a split or rebirth result with a payload arrives, the current tab is reselected
 * so it can rebuild.
 */
using UnityEngine;

public class UIRetrievePanel : UIPanelCtrlBase
{
    public UIRetrieveTab content1;
    public UIRetrieveTab content2;
    public UIRetrieveTab content3;
    public UIRetrieveTab content4;
    public UIRetrieveTab content5; //饰品置换
    public UITabCtrl tabCtrl;
    public UIParticleEffect frontEffect;
    public UIParticleEffect backEffect;
    public GameObject mainPanelGo;
    public GameObject subPanelGo;
    


    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        DynamicDataCenter.RequestData(EmDataType.RETRIEVE_REBRON, ReceiveRebron, true);
        DynamicDataCenter.RequestData(EmDataType.RETRIEVE_SPLIT, ReceiveSplit, true);
        DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, ReceiveOnament, true);


        ShowMainPanel();
        // Every tab is closed before the first selection, so none keeps state from an earlier
        // opening.
        HideAllTab();
        // With exactly two open arguments, the first is the tab index to show; otherwise the first
        // tab opens.
        if (obj.Length == 2)
        {
            int tabId = (int)obj[0];
            tabCtrl.SelectTab(tabId);
        }
        else
        {
            tabCtrl.SelectTab(0);
        }

        frontEffect.Play();
        backEffect.Play();
        DisplayModelManager.ShowModel(50012, false, EmModelDisplayType.LimitRecruitHeroDisplayInfo);
    }

    protected override void _OnClose()
    {
        base._OnClose();

        frontEffect.Stop();
        backEffect.Stop();

        DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_REBRON, ReceiveRebron);
        DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_SPLIT, ReceiveSplit);
        DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, ReceiveOnament);


        HideAllTab();

        DisplayModelManager.Release();


    }

    /// <summary>
    /// Switches to tab 1 and, when that tab is the equipment split panel, adds the given equipment
    /// by key.
    /// </summary>
    public void JumpEquipSplit(long equipKey)
    {
        tabCtrl.SelectTab(1);
        UIRetrieveEquipSplitPanel contents2 = content2 as UIRetrieveEquipSplitPanel;
        if(null != contents2)
        {
            ((UIRetrieveEquipSplitPanel)content2).AddEquip(equipKey);
        }
    }




    void ReceiveRebron(params object[] paras)
    {
        // An empty payload is ignored; otherwise the current tab is reselected after the server
        // result.
        if (paras.Length <= 0)
        {
            return;
        }
        tabCtrl.ReSelect();
    }

    void ReceiveSplit(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }

        tabCtrl.ReSelect();

    }

    void ReceiveOnament(params object[] paras)
    {

    }


    public void ShowMainPanel()
    {
        mainPanelGo.SetActive(true);
        subPanelGo.SetActive(false);
    }

    /// <summary>
    /// Chooser openings call this to hide the main view; ShowMainPanel restores it.
    /// </summary>
    public void ShowSubPanel()
    {
        mainPanelGo.SetActive(false);
        subPanelGo.SetActive(true);
    }

    /// <summary>
    /// Indexes 0 to 4 map to content1 to content5; any other index does nothing.
    /// </summary>
    public void OnTabSelected(int selectedId)
    {
        switch (selectedId)
        {
            case 0:
                ShowHeroSplit();
                break;
            case 1:
                ShowEquipSplit();
                break;
            case 2:
                ShowHeroRebron();
                break;
            case 3:
                ShowEquipRebron();
                break;
            case 4:
                ShowOrnamentRebron();
                break;
        }
    }

    /// <summary>
    /// 隐藏所有Tab
    /// </summary>
    void HideAllTab()
    {
        content1.OnClose();
        content2.OnClose();
        content3.OnClose();
        content4.OnClose();
        content5.OnClose();
    }

    /// <summary>
    /// 显示英雄分解页签
    /// </summary>
    void ShowHeroSplit()
    {
        HideAllTab();
        content1.OnOpen();
    }

    /// <summary>
    /// 显示装备分解页签
    /// </summary>
    void ShowEquipSplit()
    {
        HideAllTab();
        content2.OnOpen();
    }

    /// <summary>
    /// 显示英雄置换页签
    /// </summary>
    void ShowHeroRebron()
    {
        HideAllTab();
        content3.OnOpen();
    }

    /// <summary>
    /// 显示装备置换页签
    /// </summary>
    void ShowEquipRebron()
    {
        HideAllTab();
        content4.OnOpen();
    }

    /// <summary>
    /// 显示饰品置换页签
    /// </summary>
    void ShowOrnamentRebron()
    {
        HideAllTab();
        content5.OnOpen();
    }
} //UIRetrievePanel
