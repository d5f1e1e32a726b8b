/*
 * Drags a boss model sideways in response to OnPress, OnDrag and OnClick messages and pages
 * between boss levels. Each drag moves moveParent opposite to delta.x and slides the level labels
 * with it. Past ±320 the drag either hands a direction to mCallBack or, when no further level is
 * allowed, springs back to the centre. The Move and MoveDeathBoss coroutines hold canMove and
 * isMoveDeath while they animate, and Move ends by snapping the five labels to fixed slots from
 * -180 to 180.
 */
using UnityEngine;
using System.Collections;

public class ClubBossDragUI : MonoBehaviour
{
    public delegate void BossClickCallBack();
    public delegate void BossDragCallBack(bool isSucc, int direc);
    public delegate void MoveFinishedCallBack();

    private bool _isPress;
    /// <summary>
    /// True while a spring-back or death slide runs; OnClick ignores input during that time.
    /// </summary>
    bool isMoveDeath
    {
        get { return _isMoveDeath; }
        set { _isMoveDeath = value; }
    }

    public bool canMove = true;
    public BossDragCallBack mCallBack;
    public BossClickCallBack mClickCallBack;
    public GameObject moveParent;
    public int clickType = 0; //1为鼠标弹起没发生drag事件则启动点击
    /// <summary>
    /// Drag thresholds for a page turn; rightWidth also scales label movement in MoveLbls.
    /// </summary>
    float rightWidth = 320f;
    float leftWidth = -320f;
    bool _isMoveDeath = false;
    /// <summary>
    /// Would-be model x from the last drag; OnPress compares it with the thresholds on release.
    /// </summary>
    float tranX = 0.0f;
    /// <summary>
    /// Last drag delta, cleared on release. While it is zero, OnClick may fire and MoveBack does
    /// nothing.
    /// </summary>
    Vector2 clickVector2 = Vector2.zero;

    void Start()
    {
        // Start and Update both fall back to the displayed model, so a model created after this
        // component is still picked up.
        if (moveParent == null)
        {
            moveParent = DisplayModelManager.instance.showModelCtrl.modelObj;
        }
    }

    void Update()
    {
        if (moveParent == null)
        {
            moveParent = DisplayModelManager.instance.showModelCtrl.modelObj;
        }

    }

    void OnDestroy()
    {

    }

    void OnClick()
    {
        if (isMoveDeath)
        {
            return;
        }

        // Fires only if no drag delta was recorded since the last release.
        if (clickType == 1 && !_isPress && clickVector2.x == 0 && clickVector2.y == 0 && mClickCallBack != null)
        {
            mClickCallBack();
        }
    }

    void OnDrag(Vector2 delta)
    {
        clickVector2 = delta;
        //拖动冒泡判断赋值

        if (moveParent == null)
        {
            return;
        }

        if (!canMove)
        {
            return;
        }
        // Moves within ±2 are ignored, but clickVector2 is already set, so the click that follows
        // is suppressed.
        if (delta.x >= -2 && delta.x <= 2)
        {
            return;
        }

        // The model moves against the drag: x = 0 with delta.x = 10 gives tranX = -10.
        tranX = moveParent.transform.localPosition.x - delta.x;

        if (_isPress)
        {
            moveParent.transform.localPosition = new Vector3(tranX, moveParent.transform.localPosition.y, moveParent.transform.localPosition.z);
        }
        else
        {
            // A drag that arrives while not pressed starts the spring-back instead of moving.
            MoveBack(false, 0);
        }

        MoveLbls(delta.x);

        // Past the left edge there is no earlier level at level 1 or below, so the model springs
        // back; otherwise direction -1 is reported.
        if (tranX <= leftWidth)
        {
            if (ClubBossUIPanel.instance != null)
            {
                if (ClubBossUIPanel.instance.curShowLv <= 1)
                {
                     MoveBack(false, 0);
                }
                else
                {
                    MoveBack(true, -1);
                }
            }
            else
            {
                MoveBack(false, 0);
            }

        }
        else if (tranX >= rightWidth)
        {
            if (ClubBossUIPanel.instance != null && ArmyBossTemplateVODataCenter.instance != null)
            {
                // Past the right edge there is no next level when the shown level equals the
                // template count or is one above the club boss's level.
                if (ClubBossUIPanel.instance.curShowLv == ArmyBossTemplateVODataCenter.instance.array.Length ||
                    ClubBossUIPanel.instance.curShowLv == ClubBossDataCenter.clubBossInfo.lv + 1)
                {
                     MoveBack(false, 0);
                }
                else
                {
                    MoveBack(true, 1);
                }
            }
            else
            {
                MoveBack(false, 0);
            }

        }
    }

    void MoveLbls(float deltaX)
    {
        if (ClubBossUIPanel.instance != null && ClubBossUIPanel.instance.lblLVs != null)
        {
            foreach (UILabel item in ClubBossUIPanel.instance.lblLVs)
            {
                // Labels move by deltaX*90/320, so delta 32 shifts each label 9 units and a full
                // 320 drag shifts one 90-unit slot.
                float xxx = item.transform.localPosition.x + (deltaX * 90f) / rightWidth;
                item.transform.localPosition = new Vector3(xxx, 0, 0);
            }
        }
    }

    void OnPress(bool isPress)
    {
        _isPress = isPress;

        // A release between the thresholds springs back; a release beyond them is left to the
        // page-turn path.
        if (!isPress)
        {
            if (tranX > leftWidth && tranX < rightWidth)
            {
                MoveBack(false, 0);
            }
            clickVector2 = Vector2.zero;
        }
    }

    void MoveBack(bool isSucc,int direc)
    {

        if (moveParent == null)
        {
            return;
        }
        // With no drag recorded there is nothing to undo, so input is not locked.
        if (clickVector2.x == 0 && clickVector2.y == 0)
        {
            return;
        }

        canMove = false;
        isMoveDeath = true;

        if (!isSucc)
        {
            float ldX = 0f;
            if (ClubBossUIPanel.instance != null && ClubBossUIPanel.instance.lblLVs != null)
            {
                // Per-step label offset that brings lblLVs[0] back to -180: from -144, (36)/20 =
                // 1.8, and 20 steps of -1.8 move it 36.
                ldX = (ClubBossUIPanel.instance.lblLVs[0].transform.localPosition.x + 180) / 20f;
            }
            // Twenty steps of -x/20 each return the model to x = 0.
            StartCoroutine(Move(20, -moveParent.transform.localPosition.x / 20f, -ldX));
        }
        else
        {
            if (mCallBack != null)
            {
                mCallBack(isSucc, direc);
            }
            isMoveDeath = false;
        }
    }

    //移动回去
    System.Collections.IEnumerator Move(int index, float dX,float ldX = 0.0f)
    {
        yield return new WaitForSeconds(0.004f);

        // Each step waits, applies one increment and starts the next step. At index 0 everything
        // snaps to exact positions, which removes drift from the float steps.
        if (index >= 1)
        {
            index--;
            if (moveParent != null)
            {
                float xx = moveParent.transform.localPosition.x;
                moveParent.transform.localPosition = new Vector3(xx + dX, moveParent.transform.localPosition.y, moveParent.transform.localPosition.z);
            }
            if (ldX != 0)
            {
                foreach (var item in ClubBossUIPanel.instance.lblLVs)
                {
                    float xxx = item.transform.localPosition.x + ldX;
                    item.transform.localPosition = new Vector3(xxx, 0, 0);
                }
            }
            StartCoroutine(Move(index, dX, ldX));
        }
        else
        {
            //还原
            ClubBossUIPanel.instance.lblLVs[0].transform.localPosition = new Vector3(-180, 0, 0);
            ClubBossUIPanel.instance.lblLVs[1].transform.localPosition = new Vector3(-90, 0, 0);
            ClubBossUIPanel.instance.lblLVs[2].transform.localPosition = new Vector3(0, 0, 0);
            ClubBossUIPanel.instance.lblLVs[3].transform.localPosition = new Vector3(90, 0, 0);
            ClubBossUIPanel.instance.lblLVs[4].transform.localPosition = new Vector3(180, 0, 0);
            if (moveParent != null)
            {
                moveParent.transform.localPosition = new Vector3(0, moveParent.transform.localPosition.y, moveParent.transform.localPosition.z);
            }
            // Drag and click are unlocked only after the snap.
            canMove = true;
            isMoveDeath = false;
            StopCoroutine(Move(0, 0.0f));
        }
    }

    public IEnumerator MoveDeathBoss(MoveFinishedCallBack callBack)
    {
        isMoveDeath = true;
        canMove = false;

        // Death slide: 20 steps of 16 (320/20) move the model one full rightWidth right, and 20 ×
        // -4.5 moves the labels one 90-unit slot left.
        float dx = rightWidth / 20;
        float ldX = -4.5f;
        for (int i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(0.008f);
            float xx = moveParent.transform.localPosition.x + dx;
            moveParent.transform.localPosition = new Vector3(xx, moveParent.transform.localPosition.y, moveParent.transform.localPosition.z);
            foreach (var item in ClubBossUIPanel.instance.lblLVs)
            {
                float xxx = item.transform.localPosition.x + ldX;
                item.transform.localPosition = new Vector3(xxx, 0, 0);
            }
        }
        // The callback runs once, after the slide, before isMoveDeath clears.
        if (callBack != null)
        {
            callBack();
            callBack = null;
        }

        isMoveDeath = false;
        StopCoroutine(MoveDeathBoss(callBack));
    }
}
