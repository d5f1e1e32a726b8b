/*
 * Folds and unfolds a hero list. ShowList maps a 0..100 percent onto the background height, the
 * button position and the list panel's clip offset and region. While updateAnim is set, Update
 * steps that percent by SHOW_PERCENT_SPEED each frame. OnBtnClicked flips the direction, flips the
 * button sprite and reactivates the list. ShowList ends the animation at either end and hides the
 * list when it is fully closed.
 */
using UnityEngine;

public class PvpHeroListEffect : MonoBehaviour 
{
    /// <summary>
    /// Each CLOSE/OPEN constant pair gives the value at 0% and at 100%.
    /// </summary>
    public const int BG_CLOSE_H = 50;
    public const int BG_OPEN_H = 320;
    public const int BTN_CLOSE_Y = -60;
    public const int BTN_OPEN_Y = -330;
    public const int PANEL_CLOSE_OFFSET = 0;
    public const int PANEL_OPEN_OFFSET = -50;
    public const int PANEL_CLOSE_CENTER = 0;
    public const int PANEL_OPEN_CENTER = -130;
    public const int PANEL_CLOSE_SIZE = 0;
    public const int PANEL_OPEN_SIZE = 260;
    public const int SHOW_PERCENT_SPEED = 3;

    public UISprite sprListFoldBtn;
    public UISprite sprListBg;
    public UIPanel panelList;
    public bool isShow;
    public bool updateAnim;
    public int showPercent;

    Vector3 btnLocalPos;
    Vector2 panelClipOffset;
    Vector4 panelClipRegion;

    void Start()
    {
        Init();
    }

    public void Init()
    {
        // The cached vectors keep their other components, so ShowList rewrites only y, plus w for
        // the clip region.
        btnLocalPos = sprListFoldBtn.transform.localPosition;
        panelClipOffset = panelList.clipOffset;
        panelClipRegion = panelList.baseClipRegion;

        ShowList(0);
        isShow = false;
        updateAnim = false;
        sprListFoldBtn.flip = UIBasicSprite.Flip.Nothing;
    }

    public void ShowList(int percent)
    {
        showPercent = percent;
        // Clamping to 0 or 100 also ends the animation that Update drives.
        if (showPercent >= 100)
        {
            showPercent = 100;
            updateAnim = false;
        }
        else if (showPercent <= 0)
        {
            showPercent = 0;
            updateAnim = false;
            panelList.gameObject.SetActive(false);
            sprListBg.gameObject.SetActive(false);
        }
        // Integer interpolation: at 50% the height is 50 + 270*50/100 = 185 and the button y is
        // -60 + (-270)*50/100 = -195.
        sprListBg.height = BG_CLOSE_H + (BG_OPEN_H - BG_CLOSE_H) * showPercent / 100;

        btnLocalPos.y = BTN_CLOSE_Y + (BTN_OPEN_Y - BTN_CLOSE_Y) * showPercent / 100;
        sprListFoldBtn.transform.localPosition = btnLocalPos;
        
        panelClipOffset.y = PANEL_CLOSE_OFFSET + (PANEL_OPEN_OFFSET - PANEL_CLOSE_OFFSET) * showPercent / 100;
        panelClipOffset.y -= panelList.transform.localPosition.y;
        panelList.clipOffset = panelClipOffset;

        panelClipRegion.y = PANEL_CLOSE_CENTER + (PANEL_OPEN_CENTER - PANEL_CLOSE_CENTER) * showPercent / 100;
        panelClipRegion.w = PANEL_CLOSE_SIZE + (PANEL_OPEN_SIZE - PANEL_CLOSE_SIZE) * showPercent / 100;
        panelList.baseClipRegion = panelClipRegion;
    }

    public void OnBtnClicked()
    {
        isShow = !isShow;
        updateAnim = true;
        sprListFoldBtn.flip = isShow ? UIBasicSprite.Flip.Vertically : UIBasicSprite.Flip.Nothing;
        // Both objects are reactivated because a full close in ShowList deactivated them.
        panelList.gameObject.SetActive(true);
        sprListBg.gameObject.SetActive(true);
    }

    void Update()
    {
        if (updateAnim)
        {
            if (isShow)
            {
                // At 3 per frame, a full open from 0 takes 34 frames, and the last step clamps 102
                // to 100.
                ShowList(showPercent + SHOW_PERCENT_SPEED);
            }
            else
            {
                ShowList(showPercent - SHOW_PERCENT_SPEED);
            }
        }
    }
}
