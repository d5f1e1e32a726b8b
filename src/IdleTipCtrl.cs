/*
 * Opens the lucky-value hint after the left mouse button has not been released for autoTipTime
 * seconds of scaled game time. Each release resets the timer and allows the hint again. Once the
 * hint has opened, it does not open again until the next release.
 */
using UnityEngine;

public class IdleTipCtrl : MonoBehaviour {

    public float autoTipTime = 10f;

    private float preOperateTime;
    private bool isTipShowed;


    void Start()
    {
        preOperateTime = Time.time;
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            preOperateTime = Time.time;
            isTipShowed = false;
        }

        // Until the hint is shown, every condition is checked again each frame. It opens as soon
        // as the guide is finished, a lucky or wish value is nonzero, the city panel is active and
        // the hint panel is not already active.
        if (!isTipShowed && (Time.time - preOperateTime >= autoTipTime))
        {
            UIPanelCtrlBase cityPanel = UIPanelManagerLocal.instance.GetPanelSimply("City/MainCityUIPanel");
            if (!BeginnersGuideLogic.IsBeginnersGuideFinished())
                return;
            if (TreasureDataCenter.curLuckyValue == 0 && PetDataCenter.openWishValue == 0)        // 无抽奖机会时不显示
                return;
            if (cityPanel != null && cityPanel.isUIActive)
            {
                CheckShowTip();
            }
        }
    }

    private void CheckShowTip()
    {
        UIPanelCtrlBase luckyValuePanel = UIPanelManagerGlobal.instance.GetPanelSimply("Global/UILuckyValueHintPanel");
        if (luckyValuePanel != null)
        {
            if (!luckyValuePanel.isUIActive)
                ShowTip();
        }
        else
        {
            ShowTip();
        }
    }

    private void ShowTip()
    {
        isTipShowed = true;
        UIPanelManagerGlobal.instance.OpenPanel("Global/UILuckyValueHintPanel");
    }
}
