/*
 * Plays a recruit result as a grid in which items pop in one after another. Each item scales from
 * 0 to 1 while spinning totalRotation degrees over rotateDuration, followed by a pause of
 * itemTimeGap. An entry that is a whole hero hands over to showHeroCtrl, and this grid hides until
 * that reveal calls back. The end callback fires after the last item or on a skip click.
 * curItemIndex drives the sequence: -1 before Show and equal to the item count when finished.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 挂在预制上的脚本
/// </summary>
public class UIRecruitResultShowItemCtrl : MonoBehaviour
{
    const int topRecruitShowGrade = (int)EmHeroQuality.E发光金色品质;

    public UIRecruitResultShowHeroCtrl showHeroCtrl;
    public List<UIRecruitPreviewItem> gridItemList;
   
    private VoidDelegate playEndCallback;
    private List<RecruitHeroInfo> itemDataList;

    private bool isWaitShowingHero;
    private float rotateTimer;
    private float itemGapTimer;

    public float itemTimeGap = 0.1f;
    public float totalRotation = 720;
    public float rotateDuration = 0.2f;

    private int curItemIndex = -1;

    private bool isInited;
    private Vector3 firstItemPos;

    /// <summary>
    /// The first cell's layout position is cached once, so it can be restored after a single result
    /// has centred that cell.
    /// </summary>
    public void Init()
    {
        if (isInited)
        {
            return;
        }

        isInited = true;
        firstItemPos = gridItemList[0].transform.localPosition;
    }

    void Update()
    {
        // The index check comes first, so itemDataList is never read before Show sets it.
        if (curItemIndex < 0 || curItemIndex >= itemDataList.Count)
        {
            return;
        }

        if (isWaitShowingHero)
        {
            return;
        }

        if (rotateTimer < rotateDuration)
        {
            // Each step is capped at 0.04 s, so a long frame cannot skip most of the spin; with
            // the default 0.2 s, the spin takes at least five frames.
            rotateTimer += Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;

            float curScale = 1.0f;
            if (rotateTimer < rotateDuration)
            {
                // For example, at 0.1 s of 0.2 s the cell is at half scale and 360 of 720 degrees.
                curScale = rotateTimer / rotateDuration;
            }

            UIRecruitPreviewItem curItemCtrl = gridItemList[curItemIndex];
            curItemCtrl.transform.localScale = new Vector3(curScale, curScale, curScale);
            curItemCtrl.transform.localEulerAngles = new Vector3(0, 0, totalRotation * curScale);
        }
        else
        {
            // The gap between items uses unscaled time, while the spin uses scaled time.
            itemGapTimer += Time.unscaledDeltaTime;

            if (itemGapTimer >= itemTimeGap)
            {
                curItemIndex++;
                // After the last item the index equals the count, so Update idles from then on and
                // the callback fires only once.
                if (curItemIndex == itemDataList.Count)
                {
                    if (playEndCallback != null)
                    {
                        playEndCallback();
                    }
                    else
                    {
                        Debug.Log("Show item finished");
                    }
                }
                else
                {
                    ShowAItem();
                }
            }
        }
    }

    /// <summary>
    /// All cells are reset to zero scale, but only cells with a result receive new data.
    /// gridItemList needs at least as many cells as there are results, and infoList must not be
    /// empty, because ShowAItem reads its first entry.
    /// </summary>
    public void Show(List<RecruitHeroInfo> infoList, VoidDelegate endCallback)
    {
        Init();

        showHeroCtrl.gameObject.SetActive(false);
        gameObject.SetActive(true);

        playEndCallback = endCallback;
        itemDataList = infoList;

        curItemIndex = 0;
        for (int i = 0; i < gridItemList.Count; i++)
        {
            UIRecruitPreviewItem itemCtrl = gridItemList[i];
            itemCtrl.transform.localScale = Vector3.zero;
            if (i < infoList.Count)
            {
                itemCtrl.SetData(itemDataList[i]);
            }
        }

        if (infoList.Count == 1)
        {
            // A single result is centred at the local origin; otherwise the cached position is
            // restored.
            gridItemList[0].transform.localPosition = Vector3.zero;
        }
        else
        {
            gridItemList[0].transform.localPosition = firstItemPos;
        }

        ShowAItem();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void ShowAItem()
    {
        rotateTimer = 0;
        itemGapTimer = 0;

        RecruitHeroInfo info = itemDataList[curItemIndex];
        // Whole heroes, and entries with isFragment 0, get the full reveal; other fragments just
        // spin in the grid.
        if (RecruitDataCenter.IsHero(info.isFragment) || info.isFragment == 0)
        {
            isWaitShowingHero = true;
            // Deactivating this object pauses Update until OnAHeroShowFinished turns it back on.
            gameObject.SetActive(false);
            showHeroCtrl.Show(info, OnAHeroShowFinished);
        }
        else
        {
            isWaitShowingHero = false;
        }
    }

    public void OnAHeroShowFinished()
    {
        gameObject.SetActive(true);
        isWaitShowingHero = false;
        // After the reveal, the current cell's spin starts, because ShowAItem already reset both
        // timers.
        showHeroCtrl.Hide();
    }

    /// <summary>
    /// Skips to the end. Every cell with a result is shown at full size without rotation, the index
    /// is set to the count so Update idles, and the callback fires. A later click finds the index
    /// at the end and does nothing.
    /// </summary>
    public void OnClick()
    {
        if (curItemIndex == itemDataList.Count)
        {
            return;
        }

        for (int i = 0; i < itemDataList.Count; i++)
        {
            gridItemList[i].transform.localScale = Vector3.one;
            gridItemList[i].transform.localRotation = Quaternion.identity;
        }

        curItemIndex = itemDataList.Count;

        if (playEndCallback != null)
        {
            playEndCallback();
        }
    }
}
