/*
 * Shows a tip text at a world position given on open. It sizes the background sprite to the
 * label's height plus the two margins and puts the label near its top. It then shifts the panel so
 * the background stays inside the screen area given by the first UIRoot. A click closes it.
 */
using UnityEngine;

public class UICommonTipsPanel : UIPanelCtrlBase
{
	private void OnClick()
	{
		CloseClick();
		return;
	}

	protected override void _OnOpen(params System.Object[] obj)
	{
		// Expects the text at obj[0] and a Vector3 at obj[1]; with fewer arguments nothing is
		// updated.
		if(obj.Length >= 2)
		{
			textLable.text = obj[0] as string; 
			Vector3 pos = (Vector3)obj[1];
			MofifyPosition(pos);
		}
	}

	private void MofifyPosition(Vector3 position)
	{
		transform.position = position;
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
		
		int xOffset = 0;
		// A background 200 wide at x 350, with a half screen width of 320, gives right 450, so
		// xOffset is -130; if the left edge also overflows, that shift replaces it.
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
	public UILabel textLable;
	public UISprite bgSprite;
}
