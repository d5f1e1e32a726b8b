/*
 * Shows the guide tip text beside the pointer. The template's packed tipText chooses one of four
 * slots and a dialogue entry, and the localized text is filled in. For top and bottom slots, the
 * whole tip is shifted sideways to keep it inside the screen.
 */
using UnityEngine;
using FengBao_StaticData;

/// <summary>
/// 提示文字的显示、 位置控制
/// </summary>
public class GuideTipTextCtrl : MonoBehaviour
{
    public GameObject tipGroup;
    public UILabel tipText;
    public Transform guidePointer;
    public Transform leftSlot;
    public Transform rightSlot;
    public Transform topSlot;
    public Transform bottomSlot;

    /// <summary>
    /// 设置新手指引文字内容和位置
    /// </summary>
    /// <param name="tmpl"></param>
    public void Set(BeginnersGuideTemplateVO tmpl)
    {
        if (tmpl == null)
        {
            tipGroup.SetActive(false);
            return;
        }

        // tipText packs side*10000 + dialogue id; zero or negative hides the tip. For 20015 the
        // side is 2 (right slot) and the entry is 15.
        if (tmpl.tipText <= 0)
        {
            tipGroup.SetActive(false);
            return;
        }

        Transform slot = null;
        int tp = tmpl.tipText / 10000;
        if(tp == 1)
        {
            slot = leftSlot;
        }
        if(tp == 2)
        {
            slot = rightSlot;
        }
        if(tp == 3)
        {
            slot = topSlot;
        }
        if(tp == 4)
        {
            slot = bottomSlot;
        }

        tipGroup.transform.parent = slot;
        tipGroup.transform.localPosition = Vector3.zero;
        tipGroup.gameObject.SetActive(true);
        // The offset is reset before measuring, so horizontal shifts never accumulate across
        // calls.
        gameObject.transform.localPosition = Vector3.zero;

        DialogueTemplateVO http = DialogueTemplateVODataCenter.GetTemplateVO(tmpl.tipText - (tp * 10000), true);
        if (http != null)
        {
            tipText.text = StormLocalization.Get(http.textID);
        }
        else
        {
            tipText.text = string.Empty;
        }

        // 提示文本缩放&&tipGroup位置调整
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(tipGroup.transform);
        float halfHeight = UIRoot.list[0].activeHeight * 0.5f;
        // Half the UI height in virtual units, widened by the aspect ratio: activeHeight 640 on a
        // 1136×640 screen gives 320 and 568.
        float halfWidth = halfHeight * Screen.width / Screen.height;

        //tipText 的X方向过宽时，需进行动态调整， 屏幕上边沿和左边沿需偏移-10像素
        if ( tp == 3 || tp == 4 )
        {
            Vector3 pos = gameObject.transform.localPosition;
            float x = bounds.center.x + slot.localPosition.x + guidePointer.localPosition.x + pos.x;
            // deltaX first measures overflow past the left margin, 10 units inside the edge; if
            // there is none, it measures right-margin overflow, zeroed when the tip fits. With
            // halfWidth 568, centre −500 and extent 100, the left edge at −600 gives a shift of 42
            // to the right.
            float deltaX = -halfWidth + 10 - (x - bounds.extents.x);
            if( deltaX < 0 )
            {
                deltaX = halfWidth - 10 - (x + bounds.extents.x);
                if(deltaX > 0)
                {
                    deltaX = 0;
                }
            }

            if( deltaX != 0 )
            {
                Vector3 pos1 = gameObject.transform.localPosition;
                pos1.x = pos1.x + deltaX;
                gameObject.transform.localPosition = pos1;
            }
        }
    }
}
