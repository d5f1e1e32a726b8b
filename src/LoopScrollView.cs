/*
 * Makes a fixed set of widgets scroll endlessly by recycling whichever end item has gone out of
 * view. SetItems fills the ordered list and Awake caches the grid's cell size and axis. LateUpdate
 * then moves at most one item per frame, keeping list order equal to on-screen order.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 无限循环的ScrollView
/// </summary>
[RequireComponent (typeof(UIGrid))]
public class LoopScrollView : MonoBehaviour {
    public string perfix=string.Empty;
	public List<UIWidget> itemList = new List<UIWidget>();

    //间隔X和Y，按方式控制 Array.height deepth
    Vector4 posParam;
	void Awake () {
	   
	   UIGrid grid = GetComponent<UIGrid>();
	   var offsetX =  grid.cellWidth;
	   var offsetY =  grid.cellHeight;

	   posParam = new Vector4(offsetX,offsetY, (grid.arrangement==UIGrid.Arrangement.Horizontal ? 1:0),
	   						(grid.arrangement==UIGrid.Arrangement.Vertical ? 1:0) );
	}

	//手动设置对象，外部调用 
	public void SetItems(List<GameObject> obj)
	{
		itemList.Clear();

		for (int i = 0; i < obj.Count; i++) {
			var t = obj[i].transform;
			var widget = t.GetComponent<UIWidget>();
            widget.name = string.Format("{0}_{1:D3}", perfix, itemList.Count);
			itemList.Add(widget);
		}
        
	}

	void LateUpdate () {
		if(itemList.Count > 1){
			//顶底循环
			int from = -1,to = -1,index=0; 
			bool isTop = itemList[0].isVisible;
			bool isBottom = itemList[itemList.Count-1].isVisible;
			// When both ends or neither end is visible, there is nothing to recycle this frame.
			if(isTop == isBottom){return;}
			if(isTop){
				from = itemList.Count-1;
				to = 0;
				index = -1;	
			}
			else if(isBottom){
				from = 0;
				to = itemList.Count-1;
				index = 1;
			}

            if(from > -1){
				//位置变化,保存这个widget
				UIWidget curtrans = itemList[from];
				// z and w zero out the unused axis. For example, in a horizontal grid with
				// cellWidth 100 and the first item at x=0, the recycled last item lands at x=-100.
				Vector3 offset = new Vector3(index * posParam.x * posParam.z, index * posParam.y * posParam.w, 0);
				curtrans.cachedTransform.localPosition = (itemList[to].cachedTransform.localPosition  + offset);
			    //底层变化，交换索引
			    itemList.RemoveAt(from);
			    itemList.Insert(to,curtrans);
			}
		}
	}
}
