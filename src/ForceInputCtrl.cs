/*
 * Shows and hides one panel with an optional message and an optional recharge notice, all through
 * static calls on the instance stored by Awake and cleared by OnDestroy, so those calls need a
 * live instance. ShowForceInputPanel drives it. Showing activates the object at once. Hiding only
 * clears isShowPanel and sets panelOpenTime one second ahead, and Update then deactivates the
 * object and clears the text once that time passes.
 */
using UnityEngine;

public class ForceInputCtrl : MonoBehaviour
{
    public const float disableDelayTime = 1f;


    private static ForceInputCtrl instance;

    public UILabel lblShowStr;

    //冲值提示
    public GameObject objRechargeNotice;

    public GameObject objBg;

    public bool isShowPanel = true;

    public float panelOpenTime = 0;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void SetInstance(ForceInputCtrl ins)
    {
        instance = ins;
    }

    void Update()
    {
        // Update runs only while the object is active, so the delayed hide happens once and then
        // stops.
        if (!isShowPanel && panelOpenTime < Time.realtimeSinceStartup)
        {
            this.gameObject.SetActive(false);
            lblShowStr.text = string.Empty;
        }
    }

    public static bool IsActive()
    {
        return instance.gameObject.activeSelf;
    }

    public static void ShowForceInputPanel(bool isShow = false, string showStr = null, bool isrecharge = false, float closeAuto = 0f)
    {
        instance.isShowPanel = isShow;
        instance.objRechargeNotice.SetActive(isrecharge);
        if (isShow)
        {
            instance.gameObject.SetActive(true);

            if (!string.IsNullOrEmpty(showStr))
            {
                instance.lblShowStr.text = showStr;
                instance.objBg.gameObject.SetActive(true);
            }
            else
            {
                instance.lblShowStr.text = string.Empty;
                instance.objBg.gameObject.SetActive(false);
            }

            // A closeAuto of 0.5 seconds or less schedules no close. A larger value schedules
            // Hide, which deactivates the object at once, without the one-second delay.
            if (closeAuto > 0.5f)
                instance.Invoke("Hide", closeAuto);
        }
        else
        {
            instance.panelOpenTime = Time.realtimeSinceStartup + ForceInputCtrl.disableDelayTime;
        }
    }

    public static void Hide()
    {
        instance.gameObject.SetActive(false);
    }
}
