/*
 * Plays a fixed timed scene: lianziObj moves from LowPos to HightPos, paopaozi1 scales in and out,
 * lianziObj moves back, then a localized line naming the hero is typed one character per frame. It
 * then calls DoSomethingAfterInteract on the single harem panel and closes itself; obj[0] must be
 * the SingleHaremData that panel passes.
 */
using UnityEngine;
using System.Collections;

public class UIHaremSleepActivityPanel : UIPanelCtrlBase
{
    private UIHaremPanel.SingleHaremData haremdata;
    private HaremConstantTemplateVO constantHarem;

    public Transform lianziObj;
    public Transform paopaozi1;
    public UILabel paopaozi2;
    public Vector3 HightPos = Vector3.zero;
    public Vector3 LowPos = Vector3.zero;
    public float lianziUp = 1.6f;
    public float paopaoup1 = 0.4f;

    private string lastTipsstr = string.Empty;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        paopaozi2.text = string.Empty;
        paopaozi1.localScale = Vector3.zero;
        lianziObj.localPosition = LowPos;
        haremdata = obj[0] as UIHaremPanel.SingleHaremData;

        if (constantHarem == null)
        {
            constantHarem = HaremConstantTemplateVODataCenter.instance.array[0];
        }
        
        HeroTemplateVO hv = HeroTemplateVODataCenter.GetTemplateVO(haremdata.haremdata.heroID);
        // The localized format gets the hero's localized name as its argument.
        lastTipsstr = string.Format(StormLocalization.Get("Harem_unHaveSleepTips"), StormLocalization.Get(hv.nameType));
        StartCoroutine("StartPlaySleepingInteract");
    }

    IEnumerator StartPlaySleepingInteract()
    {
        // Steps start 1 s, 2.4 s, 3.4 s and 4.4 s after opening; with the default lianziUp of 1.6
        // s, lianziObj is still moving when paopaozi1 starts scaling.
        yield return new WaitForSeconds(1f);
        SleepingStep1();
        yield return new WaitForSeconds(1.4f);
        SleepingStep2();
        yield return new WaitForSeconds(1f);
        SleepingStep3();
        yield return new WaitForSeconds(1f);
        SleepingStep4();
        yield return new WaitForSeconds(1.4f);
        int temp = 0;
        // One more character per frame until the whole line shows; an empty line goes straight to
        // the report.
        while (temp < lastTipsstr.Length)
        {
            temp++;
            paopaozi2.text = lastTipsstr.Substring(0,temp);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(0.5f);
        UIHaremSinglePanel.GetInstance().DoSomethingAfterInteract();
        yield return new WaitForSeconds(0.5f);
        CloseClick();
    }

    void SleepingStep1()
    {
        Vector3 orgin = LowPos;
        Vector3 end = HightPos;
        UIAnimCenter.StartAnim(GetInstanceID(), lianziObj, orgin, end, CurveMethod.Pos_Linear, lianziUp);
    }

    void SleepingStep2()
    {
        Vector3 orgin = Vector3.zero;
        Vector3 end = Vector3.one;
        UIAnimCenter.StartAnim(GetInstanceID(), paopaozi1, orgin, end, CurveMethod.Scale_EastOut, paopaoup1);
    }

    void SleepingStep3()
    {
        Vector3 orgin = Vector3.one;
        Vector3 end = Vector3.zero;
        UIAnimCenter.StartAnim(GetInstanceID(), paopaozi1, orgin, end, CurveMethod.Scale_EastOut, paopaoup1);
    }


    void SleepingStep4()
    {
        Vector3 orgin = HightPos;
        Vector3 end = LowPos;
        UIAnimCenter.StartAnim(GetInstanceID(), lianziObj, orgin, end, CurveMethod.Pos_Linear, lianziUp);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        // Stops the coroutine by the name it was started with and all animations keyed by this
        // instance's ID, so a panel closed early neither reports nor animates further.
        StopCoroutine("StartPlaySleepingInteract");
        UIAnimCenter.StopAnim(GetInstanceID());
    }
}
