/*
 * One equip slot for a soul. SetData shows either the empty layout with an add button, or the
 * equipped soul with its effect and a red point. A click opens the choosing panel with this slot's
 * soul and position.
 */
using UnityEngine;

public class GodBeastEquipSoulCtrl : MonoBehaviour 
{
	public UIIconCtrl iconCtrl;
	public GameObject addBtn;
	public UILabel attributeLabel;
	public UILabel attributeTitle;
	public GameObject unequipMark;
	public int position;
	private int equipedSoulId;

	public void SetData(int id, int pos)
	{
		position = pos;
		// Zero or negative IDs mean the slot is empty.
		if(id <= 0)
		{
			equipedSoulId = 0;
			iconCtrl.gameObject.SetActive(false);
			addBtn.SetActive(true);
			unequipMark.SetActive(true);
			attributeLabel.text = string.Empty;
			attributeTitle.text = string.Empty;
		}
		else
		{
			equipedSoulId = id;
			iconCtrl.gameObject.SetActive(true);
			addBtn.SetActive(false);
			unequipMark.SetActive(false);
			FlagTemplateVO tmpl = FlagTemplateVODataCenter.GetTemplateVO(id);
			// An unknown template stops here after switching to the equipped layout, so the icon
			// is shown without new data and the red point is not updated.
			if(tmpl == null)
			{
				return;
			}
			iconCtrl.SetInfo(null, tmpl.flagLv, tmpl.picture, tmpl.grade, 0);
			attributeTitle.text = GodBeastDataCenter.GetAttributeName(tmpl.effectType) + "：";
			attributeLabel.text = string.Format("{0:0.#}%", tmpl.effectValue/100f);

			// Reads the red-point data stored under the enum's name and hands it, with this slot's
			// position as containId, to the UIRedPointListContains on this object.
			object[] indexes = RedPointManager.GetInstance().eventDispatcher.GetData(EmRedPointType.GodBeastHigherSoulToEquip.ToString());
			//设置红点
			UIRedPointListContains close = gameObject.GetComponent<UIRedPointListContains> ();
			close.containId = position;
			close.HandleRedPoint(indexes);
		}
	}

	public void OnClick()
	{
        // Passes the equipped id (0 if empty) and the slot the chosen soul is installed in.
        UIPanelManagerLocal.instance.OpenPanel("City/ChooseBeastSoulPanel", equipedSoulId,position);
	}
}
