/*
 * Shows either the name and description of an item looked up by kind and id, or a title and text
 * given by the caller, beside a source Transform. It then sizes the background to the text and
 * shifts it back inside the screen. It can be opened through the panel system or shown directly
 * with OpenManually, and a click closes it in the way that matches how it was opened.
 */
using UnityEngine;

public class UIItemDetailTipsPanel : UIPanelCtrlBase
{
	private void OnClick()
	{
		// A panel shown with OpenManually is only deactivated rather than closed through
		// CloseClick; the flag is reset on every click.
		if(isOpenedManually)
		{
			gameObject.SetActive(false);
		}
		else
		{
			CloseClick();
		}
		isOpenedManually = false;
	}

	protected override void _OnOpen(params System.Object[] obj)
	{
		if(obj.Length >= 3)
		{
			int kind = (int)obj[0];
			int id = (int)obj[1];
			CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo(kind, id, false);
			nameLable.text = MUtils.GetItemQualityColor(info.grade) + info.myName + "[-]";
			textLable.text = info.desc;

			// For kind 8, kind 13 and currency kinds, the obtain template keyed by id * 100 + kind
			// adds a ways-of-obtaining line, so id 52 of kind 8 reads key 5208.
			if (kind == 8 || kind == 13 || MaterialOriginPanel.IsCurrency(kind))
			{
				obtainTemplateVO temp = obtainTemplateVODataCenter.GetTemplateVO(id * 100 + kind, false);
				if (temp != null)
				{
					textLable.text += string.Format("\n{0}{1}", StormLocalization.Get("Id_General_WaysOfObtaining"), StormLocalization.Get(temp.wayOfObtaining));
				}
			}
			Transform srcTF = obj[2] as Transform;
			MofifyPosition(srcTF);
		}
	}

	public void OpenManually(params System.Object[] obj)
	{
		_OnOpen(obj);
		// Set after _OnOpen so that the next click deactivates the panel instead of closing it.
		isOpenedManually = true;
	}

	public void SetContent(string title, string content, Transform srcTF)
	{
		nameLable.text = title;
		textLable.text = content;
		MofifyPosition(srcTF);
	}

	private void MofifyPosition(Transform showPosTr)
	{
		transform.position = showPosTr.position;
		Vector2 labelSzie = textLable.localSize;
		bgSprite.height = (int)(labelSzie.y + tipTextUpMargin + tipTextDownMargin);
		
		Vector3 labelPos = Vector3.zero;
		labelPos.y = (bgSprite.height >> 1) - tipTextUpMargin;
		textLable.transform.localPosition = labelPos;
		
		UIRoot ui_root = UIRoot.list[0];
		int screenH = ui_root.activeHeight;
		int screenW = ui_root.activeHeight * Screen.width / Screen.height;
		int halfScreenW = screenW >> 1;
		int neg_halfScreenW = -halfScreenW;
		int halfScreenH = screenH >> 1;
		int neg_halfScreenH = -halfScreenH;
		
		Vector3 bgPos = transform.localPosition;
		int right = (bgSprite.width >> 1) + (int)bgPos.x;
		int left =  right - bgSprite.width;
		int upper = (bgSprite.height >> 1) + (int)bgPos.y;
		int down = upper - bgSprite.height;
		
		//调整位置
		int xOffset = 0;
		if(right > halfScreenW) xOffset = halfScreenW - right;
		if(left < neg_halfScreenW) xOffset = neg_halfScreenW - left;
			
		int yOffset = 0;
		if(upper > halfScreenH) yOffset = halfScreenH - upper;
		if(down < neg_halfScreenH) yOffset = neg_halfScreenH - down;
		
		bgPos.x += xOffset;	
		bgPos.y += yOffset;
		transform.localPosition = bgPos;
	}

	public int tipTextUpMargin;
	public int tipTextDownMargin;
	public UILabel nameLable;
	public UILabel textLable;
	public UISprite bgSprite;
	
	private bool isOpenedManually = false;
}
