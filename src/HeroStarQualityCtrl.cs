/*
 * Shows a row or column of star objects, with an optional second set of empty-star objects, by
 * switching the right number of them on and placing them along one axis. SetStar is the entry
 * point. On its first call it lays out every star and empty star once. Each call then clamps the
 * counts, toggles objects on or off, and for center pivots lays out only the visible ones again.
 * Align and AlignEmpty write the x or y positions, and SetStartPos computes each offset from the
 * pivot, the first object's widget size and gap.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HeroStarQualityCtrl : MonoBehaviour {
    
    public enum EnumType {
        horizontal,
        vertical,
    }

    /// <summary>
    /// The three horizontal values come first, so Align and AlignEmpty treat any pivot up to
    /// horizontal_right as horizontal and the rest as vertical; reordering these values changes
    /// that test.
    /// </summary>
    public enum EnumPivot {
        horizontal_left,
        horizontal_center,
        horizontal_right,

        vertical_top,
        vertical_center,
        vertical_bottom,
    }
    public EnumPivot pivot;
    /// <summary>
    /// Extra spacing between neighbouring stars, added to the widget size in SetStartPos.
    /// </summary>
    public float gap;
    public GameObject[] stars;
    public GameObject[] emptyStars;
    public GameObject bgImage;

    /// <summary>
    /// Set on the first SetStar call so the full-length layout runs only once per component.
    /// </summary>
    bool isInited = false;

    /// <summary>
    /// A starNum above the array length is clamped, and emptyStarNum is clamped the same way when
    /// empty stars exist. bgImage is shown only when at least one star is requested.
    /// </summary>
    public void SetStar(int starNum, int emptyStarNum = 0) {
        // The first layout uses the whole array length, so for left, top, right and bottom pivots
        // every slot gets a fixed position that later calls do not move.
        if (!isInited) {
            isInited = true;
            Align(stars.Length);

            if (emptyStars.Length > 0) {
                AlignEmpty(emptyStars.Length);
            }
        }

        if (bgImage != null) {
            bgImage.SetActive(starNum > 0);
        }
        // Left, top and center pivots fill from index 0, while right and bottom pivots fill from
        // the end of the array so the visible stars stay against the anchored edge.
        if(pivot != EnumPivot.horizontal_right && pivot != EnumPivot.vertical_bottom){
            if (starNum > stars.Length) {
                starNum = stars.Length;
            }

            for (int i = 0; i < starNum; i++) {
                stars[i].SetActive(true);
            }
            for (int i = starNum; i < stars.Length; i++) {
                stars[i].SetActive(false);
            }

            if (emptyStars.Length > 0) {
                if (emptyStarNum > emptyStars.Length) {
                    emptyStarNum = emptyStars.Length;
                }

                for (int i = 0; i < emptyStarNum; i++) {
                    emptyStars[i].SetActive(true);
                }
                for (int i = emptyStarNum; i < emptyStars.Length; i++) {
                    emptyStars[i].SetActive(false);
                }
            }

            // Center pivots run the layout again with just the visible count so the shown stars
            // are centred as a group; hidden ones keep their old positions.
            if (pivot == EnumPivot.horizontal_center || pivot == EnumPivot.vertical_center) {
                Align(starNum);
                if (emptyStars.Length > 0) {
                    AlignEmpty(emptyStarNum);
                }
            }
        }
        else{
            if (starNum > stars.Length) 
            {
                starNum = stars.Length;
            }

            // With 5 stars and starNum 2, indices 4 and 3 are switched on and indices 0 to 2 are
            // switched off.
            int tempIndex = stars.Length;
            
            for(int i = 1; i <= starNum; i++)
            {
                stars[tempIndex - i].SetActive(true);
            }
            
            for (int i= 0; i < (tempIndex - starNum); i++) 
            {
                stars[i].SetActive(false);
            }

            // 更新空星数量
            if(emptyStars.Length > 0)
            {
                if(emptyStarNum > emptyStars.Length)
                {
                    emptyStarNum = emptyStars.Length;
                }
                
                int tempEmptyIndex = emptyStars.Length;
                
                for(int i = 1; i <= emptyStarNum; i++)
                {
                    emptyStars[tempEmptyIndex - i].SetActive(true);
                }
                
                for (int i= 0; i < (tempEmptyIndex - emptyStarNum); i++) 
                {
                    emptyStars[i].SetActive(false);
                }
            }              
        }   
    }

    void Align(int activeCount) {
        if (stars == null) {
            return;
        }

        if (stars.Length == 0) {
            return;
        }

        if (activeCount > stars.Length) {
            activeCount = stars.Length;
        }

        // Only the first activeCount entries are moved, and only on one axis; the other
        // coordinates keep their values.
        if (0 <= pivot && pivot <= EnumPivot.horizontal_right) {
            for (int i = 0; i < activeCount; i++) {
                var tempPos = stars[i].transform.localPosition;
                tempPos.x = SetStartPos(false, true, activeCount, i);
                stars[i].transform.localPosition = tempPos;
            }
        }
        else {
            for (int i = 0; i < activeCount; i++) {
                var tempPos = stars[i].transform.localPosition;
                tempPos.y = SetStartPos(false, false, activeCount, i);
                stars[i].transform.localPosition = tempPos;
            }
        }
    }

    void AlignEmpty(int activeCount) {
        if (emptyStars == null) {
            return;
        }

        if (emptyStars.Length == 0) {
            return;
        }

        if (activeCount > emptyStars.Length) {
            activeCount = emptyStars.Length;
        }

        if (0 <= pivot && pivot <= EnumPivot.horizontal_right) {
            for (int i = 0; i < activeCount; i++) {
                var tempPos = emptyStars[i].transform.localPosition;
                tempPos.x = SetStartPos(true, true, activeCount, i);
                emptyStars[i].transform.localPosition = tempPos;
            }
        }
        else {
            for (int i = 0; i < activeCount; i++) {
                var tempPos = emptyStars[i].transform.localPosition;
                tempPos.y = SetStartPos(true, false, activeCount, i);
                emptyStars[i].transform.localPosition = tempPos;
            }
        }
    }
    
    /// <summary>
    /// Every star is sized from the first star's UIWidget, or from the first empty star when
    /// isEmpty is set, so all entries should share one size. Horizontal offsets grow to the right
    /// from start. Example: with width 20, gap 4 and three visible stars, center gives a start of
    /// -24 and x values of -24, 0 and 24, while right gives a start of -48 and x values of -48, -24
    /// and 0, so the last star sits at 0.
    /// </summary>
    float SetStartPos(bool isEmpty, bool isHorizontal, int tempActiveCount, int tempIndex){
        UIWidget widget = stars[0].GetComponent<UIWidget>();
        var start = 0f;
        var width = 0f;
        
        if(isEmpty && emptyStars.Length > 0)
        {
            widget = emptyStars[0].GetComponent<UIWidget>();
        }
        if(isHorizontal){
            width = widget.width;
            if(pivot == EnumPivot.horizontal_left){
                start = 0;
            }
            else if(pivot == EnumPivot.horizontal_center){
                start = -(width + gap) * 0.5f * (tempActiveCount - 1);
            }
            else if(pivot == EnumPivot.horizontal_right){
                start = -(width + gap) * (tempActiveCount - 1);
            }
            return start + (width + gap) * tempIndex;
        }
        else{
            // For vertical layouts the widget height takes the place of width and the signs flip,
            // so index 0 is the highest and later indices go down.
            width = widget.height;
            if(pivot == EnumPivot.vertical_top){
                start = 0;
            }
            else if(pivot == EnumPivot.vertical_center){
                start = (width + gap) * 0.5f * (tempActiveCount - 1);
            }
            else if(pivot == EnumPivot.vertical_bottom){
                start = (width + gap) * (tempActiveCount - 1);
            }
            
            return start - (width + gap) * tempIndex;
        }
    }
}
