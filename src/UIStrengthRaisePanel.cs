/*
 * A panel for a timed free stamina claim. On open it finds the current time slot's template. If
 * that template's ID is above the stored status, the picture, the tip and every child of
 * baoziParent are shown. Each click hides one child, starting from the last; once all are hidden,
 * the claim request is sent. A feedback reply shows a tip and closes the panel.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIStrengthRaisePanel : UIPanelCtrlBase
{
    private bool canEat;
    public GameObject buttonGo;
    public GameObject strengthPicGo;
    public GameObject baoziParent;
    private int clickCount;
    public UILabel clickTip;
    private List<GameObject> baoziList;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // The list is built once from baoziParent's children and then reused on later opens.
        if (baoziList == null)
        {
            baoziList = new List<GameObject>();
            for (int i = 0; i < baoziParent.transform.childCount; i++)
            {
                baoziList.Add(baoziParent.transform.GetChild(i).gameObject);
            }
        }
        buttonGo.SetActive(false);
        strengthPicGo.SetActive(false);
        clickCount = 0;
        // The current slot is looked up from today's time; a missing template means nothing can be
        // claimed.
        long curTimeLong = StrengthRaiseDataCenter.GetCurDayTimeJavaLong();
        strengthResumeTemplateVO curTmpl = StrengthRaiseDataCenter.GetCurStrengthResumeTmpl(curTimeLong);
        if (curTmpl == null)
        {
            canEat = false;
        }
        else
        {
            // The claim is allowed only when the slot ID is above the status; for example, status
            // 1 with ID 2 allows it.
            if (curTmpl.ID > StrengthRaiseDataCenter.status)
            {
                strengthPicGo.SetActive(true);
                canEat = true;
            }
            else
            {
                canEat = false;
            }
        }
        clickTip.gameObject.SetActive(canEat);
        for (int i = 0; i < baoziList.Count; i++)
        {
            baoziList[i].SetActive(canEat);
        }

        // Registered after setup; it is removed again in _OnClose.
        DynamicDataCenter.RequestData(EmDataType.STRENGTH_RAISE_FEEDBACK, StrengthRaiseFeedBack);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.STRENGTH_RAISE_FEEDBACK, StrengthRaiseFeedBack);
    }

    private void StrengthRaiseFeedBack(params object[] paras)
    {
        // An empty payload is ignored and the panel stays open.
        if (paras.Length == 0) { return; }
        strengthPicGo.SetActive(false);
        UIPopTipsManager.PopText(StormLocalization.Get("strengthRaisePrompt"));
        CloseClick();
    }

    public void OnEatClick()
    {
        PhysicalCGMessage.CG_Free_Add_Physical(true);
    }

    public void OnClick()
    {
        if (!canEat) { return; }
        // With 3 children, clicks 1 to 3 hide indices 2, 1 and 0, and the third click sends the
        // request. Later clicks hide nothing but send again. With no children, the first click
        // sends at once.
        clickCount++;
        if (clickCount <= baoziList.Count)
            baoziList[baoziList.Count - clickCount].SetActive(false);
        if (clickCount >= baoziList.Count)
        {
            OnEatClick();
        }
    }

}
