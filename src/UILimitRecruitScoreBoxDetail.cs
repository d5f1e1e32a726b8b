/*
 * Score-reward chest on the progress bar. SetInfo activates the chest, keeps the info and switches
 * between the open and closed visuals. A CanOpen chest plays the ready effect. A change from
 * CanOpen to Opened between two calls plays the open effect. A click opens the box award panel
 * with the rewards and status, plus a callback that sends the claim request.
 */
using UnityEngine;

public class UILimitRecruitScoreBoxDetail : MonoBehaviour {
    public GameObject closeBoxGo;
    public GameObject openBoxGo;
    public UILabel numLabel;
    public ParticleSystem openEffect;
    public ParticleSystem readyEffect;
    /// <summary>
    /// Kept between calls so SetInfo can detect the CanOpen to Opened change.
    /// </summary>
    BoxStaus status;
    LimitRecruitScoreBoxInfo limitRecruitScoreBoxInfo;
    public void SetInfo(LimitRecruitScoreBoxInfo info)
    {
        this.gameObject.SetActive(true);
        limitRecruitScoreBoxInfo = info;        
        // Taken before status is overwritten, so it holds the previous call's state.
        BoxStaus lastStatus = status;
        status = info.status;
        switch (status)
        {
            case BoxStaus.close:
                openBoxGo.SetActive(false);
                closeBoxGo.SetActive(true);
                break;
            // A CanOpen chest looks closed; only the ready effect below sets it apart.
            case BoxStaus.CanOpen:
                openBoxGo.SetActive(false);
                closeBoxGo.SetActive(true);
                break;
            case BoxStaus.Opened:
                openBoxGo.SetActive(true);
                closeBoxGo.SetActive(false);
                break;
            default:
                openBoxGo.SetActive(false);
                closeBoxGo.SetActive(true);
                break;
        }
        if (status == BoxStaus.CanOpen)
        {
            readyEffect.gameObject.SetActive(true);
            readyEffect.Play();
            openEffect.gameObject.SetActive(false);
        }
        else
        {
            readyEffect.gameObject.SetActive(false);
            readyEffect.Stop(false);
            // The open effect plays only on that change; a chest first shown as Opened gets no
            // effect.
            if (lastStatus == BoxStaus.CanOpen && status == BoxStaus.Opened)
            {
                openEffect.gameObject.SetActive(true);
                openEffect.Play();
            }
        }
        numLabel.text = info.limitRecruitScoreRewardBean.score.ToString();
    }

    public void OnBoxClick()
    {
        UIDailyTaskBoxAwardPanel panel = UIPanelManagerLocal.instance.OpenPanel("City/DailyTaskBoxAwardPanel") as UIDailyTaskBoxAwardPanel;
        // The panel receives the reward list and status and decides when to run the claim
        // callback. The callback sends the activity ID and scoreId.
        panel.SetInfo(limitRecruitScoreBoxInfo.limitRecruitScoreRewardBean.rewardList, status, ()=> 
        {
            ActivityCGMessage.CG_Get_ActivityReward(limitRecruitScoreBoxInfo.activityId,limitRecruitScoreBoxInfo.limitRecruitScoreRewardBean.scoreId,1,true);
        });
    }
}
