/*
 * Shows the naming panel and sends the chosen name to the server. When the player's rename count
 * is zero it is a free first naming; otherwise it is a paid rename, and its cost is filled in from
 * the PLAYERINFO data callback. _OnOpen reads the static one-shot flags, may play a dialogue first
 * with the controls hidden, and asks the server for a random name when no nickname was passed.
 * OnSaveNameClicked validates the input before sending, and RenameOK applies the result, moves the
 * beginner guide on and closes the panel.
 */
using UnityEngine;

public class UIRenamePanel : UIPanelCtrlBase
{
    /// <summary>
    /// One-shot flag read by the next _OnOpen: true gives a fully opaque background instead of 0.75
    /// alpha. _OnOpen then resets it to false.
    /// </summary>
    public static bool showBlackBg = false;
    /// <summary>
    /// One-shot flag: when set, the next _OnOpen resets it and plays renameDlgID if that ID is
    /// positive.
    /// </summary>
    public static bool showDialogue = false;

    /// <summary>
    /// 如果有对话，则要播放这个对话
    /// </summary>
    public int renameDlgID = 0;

    public UIInput inputName;
    public UILabel lblConsumeDiamond;
    public GameObject objRenameTimesUsedUp;
    public UIButton3 btnRenameOK;
    public GameObject ctrlGroup;
    public UISprite blackBg;

    /// <summary>
    /// Price row for the current rename count, looked up in UpdateConsumeDiamond; null means no
    /// price entry exists for that count.
    /// </summary>
    PlayerRenameTemplateVO playerRenameTemp;
    private bool isRenamepanel;
    /// <summary>
    /// Makes base._OnResume run only once per open cycle: _OnResume clears it and _OnClose sets it
    /// again.
    /// </summary>
    private bool isRenamePanelOpen = true;

    protected override void _OnOpen(params object[] obj)
    {
        string nickname = string.Empty;
        // A non-zero rename count means paid-rename mode, which shows the diamond cost and the
        // used-up marker.
        isRenamepanel = RoleDataCenter.roleInfoData.roleInfoBean.renamecount != 0;
        if (obj.Length >= 1)
        {
            nickname = (string)obj[0];
        }

        bool bShouldShowPanel = true;
        if (showDialogue)
        {
            showDialogue = false;
            if (renameDlgID > 0)
            {
                // The controls stay hidden until OnDlgPlayFinished turns them back on after the
                // dialogue.
                bShouldShowPanel = false;
                DialogueLogic.PlayDialog(renameDlgID, false, OnDlgPlayFinished);
            }
        }

        if (showBlackBg)
        {
            blackBg.alpha = 1;
            showBlackBg = false;
        }
        else
        {
            blackBg.alpha = 0.75f;
        }

        if (string.IsNullOrEmpty(nickname))
        {
            OnRandomNameClicked();
        }
        
        // Applied after the dialogue check, so the controls are visible unless a dialogue is now
        // playing.
        ctrlGroup.SetActive(bShouldShowPanel);

        SetName(nickname);

        lblConsumeDiamond.gameObject.SetActive(isRenamepanel);
        objRenameTimesUsedUp.SetActive(isRenamepanel);
        
        if (isRenamepanel)
        {
            // The callback is registered only in rename mode, and _OnClose removes it under the
            // same condition.
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateConsumeDiamond, true);
        }
    }

    protected override void _OnClose()
    {
        isRenamePanelOpen = true;
        if (isRenamepanel)
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateConsumeDiamond);
        }
    }

    protected override void _OnResume()
    {
        if (isRenamePanelOpen)
        {
            base._OnResume();
            isRenamePanelOpen = false;
        }
    }

    public void UpdateConsumeDiamond(params object[] objs)
    {
        // Example: renamecount 3 with no row for 3 gives a null template, so the cost label is
        // hidden, the used-up marker shows and the OK button is disabled.
        playerRenameTemp =
            PlayerRenameTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.renamecount, true);

        lblConsumeDiamond.gameObject.SetActive(playerRenameTemp != null);
        lblConsumeDiamond.text = playerRenameTemp != null ? playerRenameTemp.cost.ToString() : string.Empty;
        objRenameTimesUsedUp.SetActive(RoleDataCenter.roleInfoData.roleInfoBean.renamecount > 0 && playerRenameTemp == null);
        btnRenameOK.isEnabled = playerRenameTemp != null;
    }

    public void OnSaveNameClicked()
    {
        // The checks run in order (empty, longer than 14 by MUtils.GetCharactorCount, same as the
        // current name, too few diamonds), and the first failure shows a tip or the diamond source
        // panel and stops.
        string name = inputName.label.text;
        if (string.IsNullOrEmpty(name))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Rename_Null_Name"), true,"ffffff");
            return;
        }
        if (MUtils.GetCharactorCount(name) > 14)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Rename_Long_Name"), true, "ffffff");
            return;
        }
        if(name.Equals(RoleDataCenter.roleInfoData.roleInfoBean.name))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("RoleRename_SameWithCur"), true, "ffffff");
            return;
        }
        if (isRenamepanel && playerRenameTemp.cost > RoleDataCenter.roleInfoData.roleResBean.diamond)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel",0,EItemType.Diamond);
            return;
        }
        RoleCGMessage.CG_Rename(name, true);
    }

    public void OnRandomNameClicked()
    {
        RoleCGMessage.CG_ReFreshname(true);
    }

    public void OnDlgPlayFinished()
    {
        ctrlGroup.SetActive(true);
    }

    public void RenameOK(string name)
    {
        // Updates the local role name, then moves the beginner guide on and starts the first
        // battle if a battle is already loaded.
        RoleDataCenter.UpdateRoleName(name);

        if (!BeginnersGuideLogic.IsBeginnersGuideFinished())
        {
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NameFinished, 0);
            if (Main.IsInBattle())
            {
                BattleFieldDataCenter.StartFirstBattle();
            }
        }

        uimgr.ClosePanel(_panelID, true);
    }

    public void SetName(string name)
    {
        if (inputName != null)
        {
            inputName.label.text = name;
        }
    }

    /// <summary>
    /// A click on the panel closes it only when the controls are showing and the beginner guide is
    /// finished.
    /// </summary>
    void OnClick()
    {
        if (!ctrlGroup.activeSelf)
        {
            return;
        }
        if (!BeginnersGuideLogic.IsBeginnersGuideFinished())
        {
            return;
        }

        CloseClick();
    }
}
