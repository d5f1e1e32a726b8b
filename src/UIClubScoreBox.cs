/*
 * Shows one club score reward box. SetData picks the open or closed box from the state, labels it
 * with the score grade, and in the Reached state shows the ready effect and red point. The open
 * effect plays only when the same box moves from Reached to Finished between two SetData calls. A
 * click opens the reward panel with the last data given.
 */
using UnityEngine;

public class UIClubScoreBox : MonoBehaviour 
{
    public GameObject closeBoxGo;
    public GameObject openBoxGo;
    public UILabel numLabel;

    public ParticleSystem openEffect;
    public ParticleSystem readyEffect;

    public GameObject redpoint;

    /// <summary>
    /// Starts as UnReach, so the first SetData call never plays the open effect.
    /// </summary>
    ClubScoreRewardState status = ClubScoreRewardState.UnReach;
    ClubScoreData data;

    public void SetData(ClubScoreData data)
    {
        ClubScoreRewardState oldStatus = status;

        status = data.state;

        redpoint.SetActive(false);

        this.data = data;
        // Only Finished shows the open box; every other state, including unlisted ones, shows the
        // closed box.
        if (data.state == ClubScoreRewardState.UnReach)
        {
            openBoxGo.SetActive(false);
            closeBoxGo.SetActive(true);
        }
        else if (data.state == ClubScoreRewardState.Reached)
        {
            openBoxGo.SetActive(false);
            closeBoxGo.SetActive(true);
        }
        else if (data.state == ClubScoreRewardState.Finished)
        {
            openBoxGo.SetActive(true);
            closeBoxGo.SetActive(false);
        }
        else
        {
            openBoxGo.SetActive(false);
            closeBoxGo.SetActive(true);
        }

        numLabel.text = data.tmpl.scoreGrade.ToString();

        if (data.state == ClubScoreRewardState.Reached)
        {//show the ready effect
            readyEffect.gameObject.SetActive(true);
            readyEffect.Play();

            redpoint.SetActive(true);
            openEffect.gameObject.SetActive(false);
        }
        else
        {//close the ready effect
            readyEffect.gameObject.SetActive(false);
            readyEffect.Stop();
            // Example: a box set to Reached and then to Finished plays the open effect, while a
            // box set to Finished on its first call does not.
            if (oldStatus == ClubScoreRewardState.Reached && status == ClubScoreRewardState.Finished)
            {//play the open effect
                openEffect.gameObject.SetActive(true);
                openEffect.Play();
            }
        }
    }

    public void OnBoxClick()
    {
        // If the opened panel is not a UIClubBoxRewardPanel, the cast gives null and no data is
        // passed.
        UIClubBoxRewardPanel panel = UIPanelManagerLocal.instance.OpenPanel("Club/ClubBoxRewardPanel") as UIClubBoxRewardPanel;
        if (panel != null)
        {
            panel.SetInfo(data);
        }
    }
}
