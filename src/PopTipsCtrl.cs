/*
 * Shows a short pop-up notice that grows from zero scale to full size and hides itself after a
 * fixed delay, optionally tinted with an NGUI color tag.
 */
using UnityEngine;

public class FlowTextData
{
    public string text;
    public string color;

    public FlowTextData(string a, string b)
    {
        this.text = a;
        this.color = b;
    }
}

public class PopTipsCtrl : MonoBehaviour
{
    public UILabel noticeST;
    public bool isActived = false;


    /// <summary>
    /// Duration in seconds of the scale-up tween.
    /// </summary>
    float flowTime = 0.5f;
    /// <summary>
    /// Seconds after Init before HideAffer hides the notice.
    /// </summary>
    float stateTime = 2f;


    public void Init(string notice, string color, Vector3 startlocal)
    {
        isActived = true;
        gameObject.SetActive(true);
        gameObject.transform.localPosition = startlocal;

        gameObject.transform.localScale = Vector3.zero;
        TweenScale.Begin(gameObject, flowTime, new Vector3(1f, 1f, 1f));

        if (null != noticeST)
        {
            // A null or empty color leaves the text untagged; otherwise it is wrapped as
            // [color]text[-].
            if (color == null)
            {
                noticeST.text = notice;
            }
            else
            {
                string colorCodeBegin = string.Empty;
                string colorCodeEnd = string.Empty;

                if (!string.IsNullOrEmpty(color))
                {
                    colorCodeBegin = "[" + color + "]";
                    colorCodeEnd = "[-]";
                }

                noticeST.text = colorCodeBegin + notice + colorCodeEnd;
            }
        }
     
        // Invoke finds HideAffer by its name string, so renaming that method stops the notice from
        // hiding.
        Invoke("HideAffer", stateTime);
    }

    void HideAffer()
    {
        gameObject.SetActive(false);
    }
}
