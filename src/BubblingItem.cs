/*
 * Drives one pooled speech bubble that stays hidden for a delay, then tracks an actor, placing
 * itself above the actor's head by projecting the world camera position onto the UI camera. It
 * hides itself once its display time runs out or the actor becomes unavailable. The pool manager
 * reuses instances whose GameObject is inactive, so deactivation is what releases a bubble.
 */
using UnityEngine;

public class BubblingItem : MonoBehaviour
{
    #region
    public ExpressionAndTextCtrl expressAndText;
    public GameObject activeObj;

    private Transform trs;                 //target Position
    private static Camera _uiCamera;
    private Vector3 screenOffset;      //screen Offset
    private ActorAIBase MonsterAI;
    private float bgHeight;

    #endregion

    #region
    private float showTime;
    private float delayTime;
    private float timer = 0;
    #endregion

    /// <summary>
    /// Fetched lazily from the UI panel manager on first access and shared by every bubble through
    /// the static field.
    /// </summary>
    public static Camera uiCamera
    {
        get
        {
            if (_uiCamera == null)
            {
                _uiCamera = UIPanelManagerLocal.instance.GetUICamera();
            }
            return _uiCamera;
        }
    }

    /// <summary>
    /// Resets the timers to a 3-second hidden delay and a 5-second display window. It keeps
    /// activeObj hidden until Update first positions the bubble, so the bubble never flashes at a
    /// stale position.
    /// </summary>
    public void SetPosAndDes(string desId, ActorAIBase ai = null)
    {
        this.MonsterAI = ai;
        this.trs = ai.transform;
        timer = 0;
        showTime = 5;
        delayTime = 3;
        expressAndText.SetText(StormLocalization.Get(desId));
        if (expressAndText.back != null)
        {
            bgHeight = expressAndText.back.height;
        }
        else
        {
            bgHeight = 0;
        }
        activeObj.SetActive(false);
        gameObject.SetActive(true);
    }


    void Update()
    {
        timer += Time.deltaTime;

        if (timer > delayTime)           //对应时间可以显示
        {
            if (trs != null)
		    {
                if (this.MonsterAI.IsAvaliable())
                {
					// The anchor is shifted 5 units along x and raised by the actor height plus
					// the bubble background height, so the bubble sits above the head.
					Vector3 targetToScreen = new Vector3(trs.position.x + 5f, trs.position.y + this.MonsterAI.actorHeight + bgHeight, trs.position.z);

                    Vector3 screenPoint = Camera.main.WorldToScreenPoint(targetToScreen);
                    Vector3 screenToWorldPoint = uiCamera.ScreenToWorldPoint(screenPoint);
                    screenToWorldPoint.z = 0;
                    transform.position = screenToWorldPoint;	//因为文本默认向下填充

                    activeObj.SetActive(true);
                    expressAndText.gameObject.SetActive(true);
                }
                else     
                {
                    gameObject.SetActive(false);
                }
			}

            // The display countdown only starts once the delay has passed, so a bubble that is not
            // hidden early lives about 8 seconds in all.
            showTime -= Time.deltaTime;
            if (showTime < 0)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
