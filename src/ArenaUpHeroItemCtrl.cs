/*
 * One lineup slot that shows a hero portrait, an empty mark or a lock, and lets the player drag
 * its hero onto another slot. Init sets the index and lock state and must run before SetData,
 * which refuses locked slots. A drag hides the slot's portrait and moves draggedPortrait with the
 * mouse. On release, the horizontal offset is rounded to the nearest slot and onExhangeHeroPos
 * receives the source and target indices. Clicks on an unlocked slot are forwarded to msgReceiver
 * by SendMessage.
 */
using UnityEngine;

public class ArenaUpHeroItemCtrl : MonoBehaviour
{
    public HeroPortraitCtrl heroPortait;
    public bool showUnlockLv = true;
    public GameObject emptyBg;
    public GameObject lockMark;
    public GameObject emptyMark;
    public UILabel labelUnlockLevel;
    public GameObject selectedMark;
    public HeroPortraitCtrl draggedPortrait;
    public UILabel posNumLabel;   // 卡坑数字   ui界面 第一体位  从0 开始
    /// <summary>
    /// itemWidth, itemHeight and itemGap are in the slot's local units and drive the drop-index
    /// arithmetic in OnDragEnd.
    /// </summary>
    public int itemWidth;
    public int itemHeight;
    public int itemGap;

    public GameObject msgReceiver;
    public string msgFunction;

    public int thisIndex;
    public HeroData thisHeroData;
    [HideInInspector]
    public bool isLocked;
    private int unlockLevel;
    private ExhangeHeroPosDelegate onExhangeHeroPos;
    private bool enableDrag;
    private Vector3 originPos;
    private Vector3 movedDist;
    private Vector3 startMousePos;

    public delegate void ExhangeHeroPosDelegate(int draggedPos, int targetPos);

    //因为遗迹队伍也要用这个ctrl  所以  对这个进行传递bool  遗迹不要解锁等级 旁边那个 
    public void Init(int index, bool _lock, ExhangeHeroPosDelegate onExhangeHeroPos)
    {
        thisIndex = index;
        isLocked = _lock;
        this.onExhangeHeroPos = onExhangeHeroPos;

        if (isLocked)
        {
            heroPortait.gameObject.SetActive(false);
            emptyBg.SetActive(true);
            emptyMark.SetActive(false);
            lockMark.SetActive(true);

            if (showUnlockLv)
            {
                // Takes the first entry, in array order, whose pvpPlayer reaches this index. With
                // entries (lv 1, pvpPlayer 2) then (lv 5, pvpPlayer 3), index 3 unlocks at lv 5.
                // If no entry matches, unlockLevel and the label keep their earlier values.
                foreach (PlayerExpTemplateVO vo in PlayerExpTemplateVODataCenter.instance.array)
                {
                    if (vo.pvpPlayer >= thisIndex)
                    {
                        unlockLevel = vo.lv;
                        labelUnlockLevel.text = string.Format(StormLocalization.Get("ArenaLineUp_UnlockLevel"), unlockLevel);
                        break;
                    }
                }
            }
        }
        else
        {
            // An unlocked slot only drops the lock mark here; the portrait and empty visuals are
            // set by SetData.
            lockMark.SetActive(false);
        }
    }

    public void SetData(HeroData data, bool _enableDrag = true)
    {
        if (isLocked)
        {
            // Returns before touching enableDrag, so a locked slot keeps whatever drag state it
            // already had.
            Debug.LogError("This pos is locked");
            return;
        }

        if (data != null)
        {
            thisHeroData = data;

            emptyBg.SetActive(false);
            emptyMark.SetActive(false);

            heroPortait.gameObject.SetActive(true);
            heroPortait.SetPortrait(data.heroTmpl, data.heroServerData.traitLv);
        }
        else
        {
            thisHeroData = null;
            heroPortait.gameObject.SetActive(false);
            emptyMark.SetActive(true);
            emptyBg.SetActive(true);
        }

        enableDrag = _enableDrag;
    }

    public void Select(bool b)
    {
        selectedMark.SetActive(b);
    }

    public void OnClick()
    {
        if (isLocked)
        {
            if (showUnlockLv)
            {
                UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Arena_LineUpPosOpenTip"), unlockLevel));
            }
            return;
        }
        if (msgReceiver != null && !string.IsNullOrEmpty(msgFunction))
        {
            msgReceiver.SendMessage(msgFunction, this);
        }
    }
    //-------------------------------- 拖拽 ------------------------------------
    void OnDragStart()
    {
        if (thisHeroData == null || isLocked || !enableDrag) return;

        // originPos and startMousePos are both world positions; OnDrag adds the mouse's world
        // delta to originPos.
        originPos = heroPortait.transform.position;
        movedDist = new Vector2(0, 0);
        startMousePos = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);

        emptyBg.SetActive(true);
        heroPortait.gameObject.SetActive(false);

        draggedPortrait.SetPortrait(thisHeroData.heroTmpl, thisHeroData.heroServerData.traitLv);
        draggedPortrait.transform.position = originPos;
        draggedPortrait.gameObject.SetActive(true);
    }
    public void OnDrag(Vector2 relativePos)
    {
        if (!enableDrag) return;
        if (thisHeroData == null || isLocked)
            return;
        
        Transform tran = draggedPortrait.transform;
        movedDist = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition) - startMousePos;
        tran.position = movedDist + originPos;
    }

    void OnDragEnd()
    {
        if (thisHeroData == null || isLocked || !enableDrag) return;

        // MultiplyVector applies only rotation and scale, turning the world delta into the slot's
        // local units so it can be compared with itemWidth and itemHeight.
        movedDist = transform.worldToLocalMatrix.MultiplyVector(movedDist);

        emptyBg.SetActive(false);
        heroPortait.gameObject.SetActive(true);
        draggedPortrait.gameObject.SetActive(false);

        // Drops that land more than half a slot height above or below the row are ignored.
        if (movedDist.y < itemHeight * 0.5 && movedDist.y > -itemHeight * 0.5)
        {
            int xDist = (int)movedDist.x;
            int gridWidth = itemWidth + itemGap;
            // Integer division truncates toward zero and the remainder keeps the sign of xDist, so
            // the extra step rounds to the nearest slot. With itemWidth 100 and itemGap 20, the
            // grid is 120 and half is 60. xDist 190 gives 1 with remainder 70, so destIndex is
            // thisIndex+2. xDist -70 gives 0 with remainder -70, so destIndex is thisIndex-1.
            int destIndex = xDist / gridWidth + thisIndex;
            int restDist = xDist % gridWidth;
            int lawfDist = (gridWidth) >> 1;
            if (restDist > lawfDist)
            {
                destIndex++;
            }
            else if (restDist < -lawfDist)
            {
                destIndex--;
            }

            // Only the lower bound is checked here; the callback receives any index at or above
            // zero.
            if (destIndex != thisIndex && destIndex >= 0)
            {
                onExhangeHeroPos(thisIndex, destIndex);
            }
        }
    }
}
