/*
 * Fills a beast head icon from a pet template or a RolePet, setting the image, quality background,
 * advance sprite, quality mark and localized coloured name, each only when its widget is assigned.
 * SetEmpty resets it to a blank look, and OnClick forwards a click by SendMessage. OnPress and
 * OnDrag pass touch input up to an outer scroll view so scrolling still works over the icon.
 */
using UnityEngine;

public class BeastIconCtrl : MonoBehaviour 
{
    public UIImageCtrl iconImage; //头像图标

    public UISprite iconBg; //图标背景
    public UISprite iconAdvance; //进阶星级
    public UISprite iconMark; //资质星级（icon右上角的星级）
    public UILabel beastName; //名字
    public GameObject msgReceiver;
    public string functionName = string.Empty;
    public UIScrollView topScrollView; //添加上层scrollview控件，滚动时防止点击按钮


    /// <summary>
    /// 通过宠物模板设置图标信息
    /// </summary>
    public void SetIcon(PetTemplateVO tempPetTmpl)
    {
        if (tempPetTmpl != null)
        {
            SetIcon(tempPetTmpl.headIcon, tempPetTmpl.grade, tempPetTmpl.sacredName, tempPetTmpl.sacredLv);
        }
    }


	/// <summary>
    /// 通过 RolePet 数据设置图标信息
    /// </summary>
    public void SetIcon(RolePet pet)
	{
		// Looks the template up by pet id and dress id. If none is found, the icon keeps whatever
		// it showed before.
		PetTemplateVO temp = PetDataCenter.GetPetTempVO (pet.petId, pet.dressId);
		if (temp != null) 
		{
            SetIcon(temp.headIcon, temp.grade, temp.sacredName, temp.sacredLv);
		}
	}

    /// <summary>
    /// 设置图标信息
    /// </summary>
    private void SetIcon(int iconID, int grade, string petName, int advance)
	{
        // Every widget is optional; a null reference simply skips that part.
        if (iconImage != null)
		{
            iconImage.gameObject.SetActive(true);
            iconImage.SetImage(iconID);
		}

        if (iconBg != null)
		{
            iconBg.spriteName = MUtils.GetQualityBgName(grade, false);
		}
		
		if(iconAdvance != null)
		{
			iconAdvance.spriteName = MUtils.GetBeastOrderSpriteName(advance);
		}

        if (iconMark != null)
		{
            iconMark.gameObject.SetActive(true);
            iconMark.spriteName = MUtils.GetBeastMarkName(grade);
		}

        if (beastName != null)
        {
            beastName.gameObject.SetActive(true);
            beastName.text = StormLocalization.Get(petName);
            beastName.color = MUtils.GetQualityColor(grade) ;
        }
	}

    /// <summary>
    /// 空图标
    /// </summary>
    public void SetEmpty()
	{
        // 图标
        if (iconImage != null)
        {
            iconImage.SetImage(8200100);
        }

        if (iconBg != null)
        {
            iconBg.spriteName = MUtils.GetQualityBgName(0, false);
        }
 
        // 标记
        if (iconMark != null)
        {
            // Hides the mark and the name. The advance sprite keeps whatever SetIcon last set.
            iconMark.gameObject.SetActive(false);
        }
  
        // 名字
        if (beastName != null)
        {
            beastName.gameObject.SetActive(false);
        }
	}

    public void OnClick()
    {
        if ((msgReceiver != null) && !(string.IsNullOrEmpty(functionName)))
        {
            // Calls the named method on the receiver with this control as the argument. Nothing
            // happens unless both the receiver and the method name are set.
            msgReceiver.SendMessage(functionName, this);
        }
    }

    /// <summary>
    /// 处理滚动
    /// </summary>
    void OnPress(bool pressed)
    {
        if (topScrollView == null)
        {
            // Lazy lookup: finds the nearest scroll view above this icon, then searches again
            // starting from that view's parent. The view kept is therefore the next scroll view
            // further out.
            UIScrollView two = NGUITools.FindInParents<UIScrollView>(transform);
            if (two != null)
            {
                topScrollView = NGUITools.FindInParents<UIScrollView>(two.transform.parent);
            }
        }

        // Forwards the press so the outer view can begin or end a drag.
        if (topScrollView && enabled && NGUITools.GetActive(gameObject))
        {
            topScrollView.Press(pressed);
        }
    }
    void OnDrag(Vector2 delta)
    {
        // Relies on OnPress having found the scroll view, since no lookup happens here; while none
        // is assigned, drags are not forwarded.
        if (topScrollView && NGUITools.GetActive(this))
        {
            topScrollView.Drag(delta);
        }
    }
}
