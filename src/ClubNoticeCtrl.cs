/*
 * Shows the club announcement as a box that stays visible for showTime seconds, then hidden for
 * hideTime seconds, in a loop. Notice info updates refresh the text, the modify button's
 * visibility and the box layout. Opening the edit panel freezes the cycle until that panel's close
 * callback fires. ShowNotice lets other code force the live instance visible.
 */
using UnityEngine;

public class ClubNoticeCtrl : MonoBehaviour
{
    public UILabel noticeText;
    public UISprite noticeBg;
    public GameObject modifyBtn;
    public BoxCollider boxCollider;

    public float showTime = 3;
    public float hideTime = 10;
    public float topMargin = 10;
    public float bottomMargin = 30;

    private static ClubNoticeCtrl instance;
    private float timer;
    
    void Start()
    {
        instance = this;
        DynamicDataCenter.RequestData(EmDataType.CLUB_NOTICE_INFO, UpdateClubNoticeInfo);
    }

    void OnDestroy()
    {
        instance = null;
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_NOTICE_INFO, UpdateClubNoticeInfo);
    }

    bool isShow = true;
    bool isInputPanelOpened = false;
    void Update()
    {
        if (isInputPanelOpened)
        {
            timer = 0;
            return;
        }

        timer += Time.deltaTime;
        if (isShow)
        {
            if (timer >= showTime)
            {
                Show(false);
            }
        }
        else
        {
            if (timer >= hideTime)
            {
                Show(true);
            }
        }
    }

    /// <summary>
    /// Hiding adds 20000 to x and showing subtracts it. x above 10000 counts as hidden, so repeated
    /// calls with the same flag never shift twice. The timer restarts either way.
    /// </summary>
    void Show(bool bShow)
    {
        Vector3 oldPos = transform.localPosition;
        if (bShow && oldPos.x > 10000)
        {
            oldPos.x -= 20000;
            transform.localPosition = oldPos;
        }
        if (!bShow && oldPos.x <= 10000)
        {
            oldPos.x += 20000;
            transform.localPosition = oldPos;
        }

        isShow = bShow;
        timer = 0;
    }

    private void UpdateClubNoticeInfo(params object[] objs)
    {        
        noticeText.text = string.IsNullOrEmpty(ClubDataCenter.noticeInfo.affiche) ? StormLocalization.Get("ClubAffiche_Default") : ClubDataCenter.noticeInfo.affiche;
        modifyBtn.SetActive(ClubDataCenter.myJobTempData.notice == 1);

        // 背景大小适应
        float height = noticeText.localSize.y;
        // Text height is capped at 130 before the margins are added. For example, text 100 with
        // margins 10 and 30 gives a 140 box, the text at y 60 and the button at y -55.
        if (height > 130)
        {
            height = 130;
        }
        float boxHeight = height + topMargin + bottomMargin;
        float y = boxHeight * 0.5f - topMargin;

        Vector3 pos = noticeText.transform.localPosition;
        pos.y = y;
        noticeText.transform.localPosition = pos;

        y = (-boxHeight + bottomMargin) * 0.5f;
        pos = modifyBtn.transform.localPosition;
        pos.y = y;
        modifyBtn.transform.localPosition = pos;

        noticeBg.height = (int)boxHeight;

        pos = boxCollider.size;
        pos.y = boxHeight;
        boxCollider.size = pos;
    }

    public void OnModifyBtnClicked()
    {
        isInputPanelOpened = true;
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubInputNoticePanel");
        // Set after opening. The input panel calls and clears it on close, which lets the show and
        // hide cycle resume.
        ClubInputNoticePanel.panelCloseCallback = this.OnInputPanelClosed;
    }

    public void OnInputPanelClosed()
    {
        isInputPanelOpened = false;
    }

    public static void ShowNotice()
    {
        if (instance == null)
        {
            return;
        }

        instance.Show(true);
    }
}
