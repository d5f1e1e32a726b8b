/*
 * Grid cell for one entry: SetInfo shows the entry's texture and number, masks the cell when the
 * entry is locked, and binds a click that opens the detail panel or shows a locked tip.
 */
using UnityEngine;

public class HaremItemData : UISuperGridItemCtrl {
    public UIEventListener ClickHander;
    public UITextureCtrl bgtexture;
    public UILabel fitNumLabel;
    public UIHaremPanel.SingleHaremData activityData;
    public GameObject unactiveMask;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        activityData = data.mDataBase as UIHaremPanel.SingleHaremData;
        
        bgtexture.SetTexture(activityData.haremdata.treasure);
        unactiveMask.SetActive(!activityData.isUnlock);
        fitNumLabel.text = activityData.fitNum.ToString();
        ClickHander.onClick = null;
        // The handler reads the activityData field at click time, so it follows whichever entry
        // the latest SetInfo gave.
        ClickHander.onClick = delegate(GameObject go)
        {
            if (activityData.isUnlock)
            {
                UIPanelManagerLocal.instance.OpenPanel("Harem/HaremSinglePanel", activityData);
            }
            else {
                UIPopTipsManager.PopText(StormLocalization.Get("Harem_unHaveHaremTips"), true);
            }
        };
    }

   
  
}
