/*
 * Shows one ornament as an icon cell in the bag grid, with a selection background and a composite
 * red point. SetSelectedState only toggles the background and does not write the grid item's
 * bSelectedState. Clicks are forwarded to the configured handler by message.
 */
using UnityEngine;

public class OrnamentPackItemCtrl : UISuperGridItemCtrl
{
    public UIIconCtrl iconctrl;
    public GameObject selectedBg;

    private UISuperGridItemInfo gridItemData;
    [HideInInspector]public OrnamentDataInfo ornamentData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridItemData = data;
        ornamentData = (OrnamentDataInfo)(data.mDataBase);

        iconctrl.SetOrnamentWithOutName(ornamentData);
        SetSelectedState(gridItemData.bSelectedState);

		// Red-point data is fetched by the enum name of OrnementCanComposite. The point is hidden
		// first, and then the optional component decides from that data.
		object[] infos = RedPointManager.GetInstance().eventDispatcher.GetData(EmRedPointType.OrnementCanComposite.ToString());
        UIRedPointOrnementPackItem redPoint = gameObject.GetComponent<UIRedPointOrnementPackItem>();
        if(redPoint != null)
        {
            redPoint.redPointImage.SetActive(false);
            redPoint.HandleRedPoint(infos);
        }
    }

    /// <summary>
    /// 设置选中状态
    /// </summary>
    public override void SetSelectedState(bool selected)
    {
        selectedBg.SetActive(selected);
    }

    public override void OnClick()
    {
        if(handleObject != null && clickFunctionName != null)
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
    }   
}
