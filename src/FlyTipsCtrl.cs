/*
 * Animates one floating notice label. Init sets the text and start position. Update then raises
 * currentPos until y reaches FLOW_END_Y, holds it there for STAY_TIME, hides the object and
 * reports UIPopTipsManager.OneEnd. On the way up, once the label passes FLOW_TEXT_H + 60 below the
 * end, it drops the extra acceleration and calls UIPopTipsManager.CheckNext exactly once per Init.
 */
using UnityEngine;

public class FlyTipsCtrl : MonoBehaviour 
{
    public const float FLOW_TEXT_H = 70f;
    public const float STAY_TIME = 0.8f;
    public const float ACC_SPEED = 50f;
    public const float FLOW_SPEED = 300f;
    public const float FLOW_END_Y = 0;
    
    private Vector3 currentPos;

    private bool haveNotice = false;

    public UILabel noticeST;

    private float stayWaitingTimer = 0f;

    public bool isActived = false;

    private float accspeed = ACC_SPEED;

    public float GetCurrentPosY()
    {
        return currentPos.y;
    }

    public void Init(string notice, string color, Vector3 startlocal)
    {
        accspeed = ACC_SPEED;
        this.gameObject.SetActive(true);
        isActived = true;
        haveNotice = false;
        this.gameObject.transform.localPosition = startlocal;
        this.gameObject.transform.localScale = new Vector3(1, 1, 1);   //这里必须复位！！！
        if(null != noticeST)
        {
            // A null color shows the text as is, an empty color adds no tags either, and any other
            // value wraps the text as "[color]" + text + "[-]".
            if (null == color)
            {
                noticeST.text = notice;
            }
            else 
            {
                    string colorStart = string.Empty;
                    string colorEnd = string.Empty;
                    if (!string.IsNullOrEmpty(color))
                    {
                        colorStart = string.Format("[{0}]", color);
                        colorEnd = "[-]";
                    }
                    noticeST.text = colorStart + notice + colorEnd;
            }
        }

        // currentPos drives the transform in Update, so it must start at the same point as the
        // localPosition set above.
        this.currentPos = startlocal;
    }

    void Update()
    {
        if (isActived)
        {
            //判定是不是停止了
            if (this.currentPos.y >= 0)
            {
                //等待停顿
                stayWaitingTimer += Time.deltaTime;
                if (stayWaitingTimer > STAY_TIME)
                {
                    isActived = false; 
                    stayWaitingTimer = 0;
                    this.gameObject.SetActive(false);
                    UIPopTipsManager.OneEnd();
                }
                return;
            }

            // Each frame moves the label by (FLOW_SPEED + accspeed × dt) × dt. For example, at dt
            // 0.02 that is (300 + 1) × 0.02 = 6.02 units.
            this.currentPos.y += (FLOW_SPEED + (accspeed * Time.deltaTime)) * Time.deltaTime;

            // The threshold is -130. haveNotice makes sure CheckNext fires only once for each
            // Init.
            if (currentPos.y > -(FLOW_TEXT_H + 60) && !haveNotice)
            {
                accspeed = 0;
                UIPopTipsManager.CheckNext();
                haveNotice = true;
            }
            // Clamping to the end line lets the y >= 0 test begin the hold on the next frame.
            if (currentPos.y > FLOW_END_Y)
                currentPos.y = FLOW_END_Y;
            this.gameObject.transform.localPosition = currentPos;
        }
    }
}
