/*
 * Switches the invite panel between three pages, each opened or closed as a whole through its own
 * Open and Close methods. Opening the panel selects the invite-friend tab, closing it closes every
 * page, and OnTabSelected keeps one page open at a time.
 */
using UnityEngine;

public class InviteMainUIPanel : UIPanelCtrlBase
{
    public const int TAB_INDEX_INVITE_FRIEND_PAGE = 0;
    public const int TAB_INDEX_ACTIVE_FRIEND_PAGE = 1;
    public const int TAB_INDEX_ENTER_CODE_PAGE = 2;

    public UITabCtrl tabCtrl;
    public InviteFriendUIPage inviteFriendPage;
    public InviteActiveFriendUIPage activeFriendPage;
    public InviteEnterCodeUIPage enterCodePage;

    private int curSelTab;

    protected override void _OnOpen(params object[] obj)
    {
        // -1 matches no tab, so a later OnTabSelected(0) after reopening is not skipped by its
        // same-tab check.
        this.curSelTab = -1;
        this.tabCtrl.SelectTab(TAB_INDEX_INVITE_FRIEND_PAGE);
    }

    protected override void _OnClose()
    {
        inviteFriendPage.CloseThisPanel();
        activeFriendPage.CloseThisPanel();
        enterCodePage.CloseThisPanel();
    }

    public void OnTabSelected(int select)
    {
        // Reselecting the current tab does nothing, so a page's server request and callbacks are
        // not registered twice.
        if (curSelTab == select)
            return;
        curSelTab = select;
        // -1 closes every page; an index outside 0 to 2 is stored but changes no page.
        if (curSelTab == -1)
        {
            inviteFriendPage.CloseThisPanel();
            activeFriendPage.CloseThisPanel();
            enterCodePage.CloseThisPanel();
        }

        if (curSelTab == TAB_INDEX_INVITE_FRIEND_PAGE)
        {
            inviteFriendPage.OpenThisPanel();
            activeFriendPage.CloseThisPanel();
            enterCodePage.CloseThisPanel();
        }
        else if (curSelTab == TAB_INDEX_ACTIVE_FRIEND_PAGE)
        {
            inviteFriendPage.CloseThisPanel();
            activeFriendPage.OpenThisPanel();
            enterCodePage.CloseThisPanel();
        }
        else if (curSelTab == TAB_INDEX_ENTER_CODE_PAGE)
        {
            inviteFriendPage.CloseThisPanel();
            activeFriendPage.CloseThisPanel();
            enterCodePage.OpenThisPanel();
        }
    }
}
