/*
 * Fills one row of a material source list and routes its go-to button to the panel or scene that
 * provides the material. SetData hides the row when data is missing, splits the localized origin
 * text into section and way, and parses goTo into a panel name and an optional page id. It then
 * decides whether the target is open and shows either the button or the not-open tip. For stage
 * sources, SetLevelInfo shows remaining attempts, requests level data once when it is missing, and
 * redraws through OnBattleLevelInfoReceived. OnPanelClosed unregisters that callback, and
 * OnGoToBtnClicked handles the special cases for each target.
 */
using UnityEngine;
using System;

public class MaterialOriginListItem : MonoBehaviour {

    public UIImageCtrl icon;
    public UILabel section;
    public UILabel way;

    public GameObject goToBtn;  //跳转按钮
    public GameObject functionUnopenTip;    //未开放提示

    public UILabel instancePlayTimes;   //关卡挑战次数

    /// <summary>
    /// Parsed from goTo in SetData and read by SetLevelInfo, the data callback and the button
    /// handler.
    /// </summary>
    private string panelName;
    /// <summary>
    /// -1 means no page was given or it could not be parsed.
    /// </summary>
    private int pageId;

    /// <summary>
    /// Set when a level info request has been registered, so only one request is made and
    /// OnPanelClosed knows to remove the callback.
    /// </summary>
    private bool hasRequireLevelInfo = false;

    public void OnPanelClosed()
    {
        if (hasRequireLevelInfo)
        {
            hasRequireLevelInfo = false;
            DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, OnBattleLevelInfoReceived);
        }
    }

    public void SetData(OriginData data)
    {
        // A row with no origin text or an empty goTo is hidden, and the rest of its state is left
        // as it was.
        if (data.goTo == null || data.originA == null)
        {
            gameObject.SetActive(false);
            return;
        }
        if (data.goTo == string.Empty)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        icon.SetImage(data.iconId);

        string origin = StormLocalization.Get(data.originA);
        // The localized origin text holds the section and the way separated by '|'; only the
        // section is required.
        string[] strs = origin.Split('|');

        section.text = strs[0];

        if (strs.Length > 1)
        {
            way.text = strs[1];
        }
        else
        {
            way.text = string.Empty;
        }

        if (string.IsNullOrEmpty(data.goTo))
        {
            panelName = string.Empty;
            pageId = -1;
        }
        else
        {
            // goTo is the panel path, optionally followed by ',' and a page id; for example, ',5'
            // yields an empty panel name, which later hides both the button and the tip.
            strs = data.goTo.Split(',');

            panelName = strs[0];
            if (strs.Length > 1)
            {
                pageId = PraseInt(strs[1], -1);
            }
            else
            {
                pageId = -1;
            }
        }

        //功能状态
        bool functionOpen = false;
        if (panelName == "City/UIFbLevelPanel")
        {
            // For the stage panel, a page id of 0 or less counts as open. Otherwise the stage is
            // open when its id is no higher than the furthest normal or essence wave reached,
            // chosen by the stage type.
            if (pageId <= 0)
            {
                functionOpen = true;
            }
            else
            {
                //关卡开放
                var tempSetTmpl = BattleNormalSetVODataCenter.GetTemplateVO(pageId, true);
                if (EnumCollection.IsNormal(tempSetTmpl))
                {
                    functionOpen = (pageId <= RoleDataCenter.roleInfoData.roleWarBean.maxWave);
                }
                else
                {
                    functionOpen = (pageId <= RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);
                }
            }
        }
        else
        {
            //功能开放
            functionOpen = UIPanelManagerBase.IsPanelFunctionOpen(panelName, false);
        }


        if (string.IsNullOrEmpty(panelName))
        {
            goToBtn.SetActive(false);
            functionUnopenTip.SetActive(false);
        }
        else
        {
            goToBtn.SetActive(functionOpen);
            functionUnopenTip.SetActive(!functionOpen);
        }

        SetLevelInfo();
    }


    void SetLevelInfo()
    {
        // Attempts are shown only for stage targets that have a page id.
        if (panelName != "City/UIFbLevelPanel" || pageId == -1)
        {
            instancePlayTimes.text = string.Empty;
            return;
        }

        int temppageId = pageId;
        var tempSetTmpl = BattleNormalSetVODataCenter.GetTemplateVO(temppageId, true);
        if (tempSetTmpl == null)
        {
            return;
        }

        // Integer division by 100 gives the level key used for the level info lookup; for example,
        // 10305 gives 103.
        int level = temppageId / 100;

        int playTimes = tempSetTmpl.rePlayTimes;
        int leftTimes = 0;
        if (EnumCollection.IsNormal(tempSetTmpl))
        {
            if (pageId <= RoleDataCenter.roleInfoData.roleWarBean.maxWave)
            {
                // While the level data is missing, leftTimes stays 0 and the row shows 0 until the
                // callback redraws it.
                if (!BattleFieldDataCenter.IsExistLevelInfo(level))
                {
                    if (!hasRequireLevelInfo)
                    {
                        hasRequireLevelInfo = true;
                        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, OnBattleLevelInfoReceived, true);
                    }
                }
                else
                {
                    WaveInfo wave = BattleFieldDataCenter.GetWaveStateInfo(level, temppageId);
                    if (wave != null)
                        leftTimes = playTimes - wave.num;
                }
            }
            else
            {
                // A normal stage not yet reached shows its full replay count.
                leftTimes = playTimes;
            }
        }
        else if (EnumCollection.IsElite(tempSetTmpl))
        {
            // Elite and nightmare stages use a shared count from the constants: base attempts plus
            // bought attempts minus used attempts.
            playTimes = StaticDataCenter.GetConstVO().eliteBattle;
            leftTimes = playTimes + RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes;
            
        }
        else if (EnumCollection.IsNightmare(tempSetTmpl))
        {
            playTimes = StaticDataCenter.GetConstVO().hardBattle;
            leftTimes = playTimes + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes;
            
        }

        string str = string.Empty;
        // Remaining attempts above 0 get a green NGUI color tag, otherwise a red one; the label is
        // then placed just right of the section text by adding the section's width to its x.
        if (leftTimes > 0)
        {
            str = string.Format("[5eff19]{0}[-]/{1}", leftTimes, playTimes);
        }
        else
        {
            str = string.Format("[ff1f00]{0}[-]/{1}", leftTimes, playTimes);
        }

        instancePlayTimes.text = string.Format(StormLocalization.Get("MaterialOrigin_InstancePlayTimes"), str);

        var pos = section.transform.localPosition;
        pos.x += section.localSize.x;
        instancePlayTimes.transform.localPosition = pos;
    }

    /// <summary>
    /// Returns defValue and logs the exception when Convert.ToInt32 throws, for example on a
    /// non-numeric or out-of-range page id.
    /// </summary>
    int PraseInt(string str, int defValue)
    {
        try
        {
            int value = Convert.ToInt32(str);
            return value;
        }
        catch (Exception e)
        {
            Debug.LogError("catch an exception below:");
            Debug.LogException(e);
        }

        return defValue;
    }


    /// <summary>
    /// Called when level info arrives; it redraws only if this row still targets the stage panel
    /// and the data for its level now exists. args are ignored.
    /// </summary>
    public void OnBattleLevelInfoReceived(params object[] args)
    {
        if (panelName != "City/UIFbLevelPanel")
        {
            return;
        }

        int level = (pageId) / 100;


        if (BattleFieldDataCenter.IsExistLevelInfo(level))
        {
            SetLevelInfo();
        }
    }

    public void OnGoToBtnClicked()
    {
        // Arena targets first check the arena function state, which shows a message when it is
        // closed; the arena panel starts the arena scene, while the shop opens as a panel.
        if (panelName == "City/ArenaPanel" || panelName == "City/ArenaShop")
        {
            if (RoleDataCenter.CheckFunctionOpenStateAndShowInfo(EmFunctionID.Arena))
            {
                if (panelName == "City/ArenaPanel")
                {
                    Main.StartArenaScene();
                }
                else
                {
                    UIPanelManagerLocal.instance.OpenPanel(panelName, pageId);
                }
            }
            return;
        }

        if (panelName == "City/InfiniteTowerPanel")
        {
            if (RoleDataCenter.CheckFunctionOpenStateAndShowInfo(EmFunctionID.InfiniteTower))
            {
                Main.StartTowerScene();
            }
            return;
        }

        // Page 2 of the combined shop needs club membership; without a club id above 0, a club id
        // is requested instead of opening the panel.
        if (panelName == "City/CombineShopPanel" && pageId == 2)
        {
            if (RoleDataCenter.roleInfoData.roleInfoBean.clubId <= 0)
            {
                ClubCGMessage.CG_Get_Club_Id(true);
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel(panelName, pageId);
                UIPanelManagerLocal.instance.ClosePanel("City/MaterialOriginPanel", false);
            }
            return;
        }

        // Without competition data, the info and status are requested, isOpenningPanel is set, and
        // no panel is opened here. Otherwise the panel opens with state 1 for a signed-up player
        // whose status is not one of the excluded ones.
        if (panelName == "Competition/CompetitionPanel")
        {
            if (!CompetitionDataCenter.HasDataInfo())
            {
                ContestCGMessage.CG_Get_MainContestInfo(true);
                ContestCGMessage.CG_Get_ContestStatus(true);
                CompetitionDataCenter.isOpenningPanel = true;
            }
            else
            {
                int state = 0;
                if (CompetitionDataCenter.HasSignUp
                        && CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT
                        && CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF
                        && CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT)
                {
                    state = 1;
                }

                UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionPanel", state);
            }
            return;
        }

        // Club panels open only while in the club and when that panel's club function is open;
        // outside the club, the club function is checked and a club id is requested.
        if (UIPanelManagerBase.IsClubPanel(panelName))
        {
            if (Main.IsInClub())
            {
                if (UIPanelManagerBase.IsClubPanelFunctionOpen(panelName, true))
                {
                    UIPanelManagerLocal.instance.OpenPanel(panelName, pageId);
                    UIPanelManagerLocal.instance.ClosePanel("City/MaterialOriginPanel", false);
                }
            }
            else
            {
                if (RoleDataCenter.CheckFunctionOpenStateAndShowInfo(EmFunctionID.Club))
                {
                    ClubCGMessage.CG_Get_Club_Id(true);
                }

            }
            return;
        }

        // In the PVP city, the target panel is queued through SetChangeScenePanel before the city
        // scene is started; elsewhere it is opened directly.
        if (Main.IsInPVPCity())
        {
            if (pageId > -1)
            {
                Main.SetChangeScenePanel(panelName, pageId);
            }
            else
            {
                Main.SetChangeScenePanel(panelName);
            }

            Main.StartCityScene();
        }
        else
        {
            if (pageId == -1)
            {
                UIPanelManagerLocal.instance.OpenPanel(panelName);
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel(panelName, pageId, pageId);
            }
        }
    }
}
