using UnityEngine;

/// <summary>
/// Tab bar whose selection mark slides to the selected tab.
/// </summary>
public class UIAnimTabCtrl : UITabCtrl
{
    public Transform selectMark;
    public float slideTime = 0.2f;

    public override void SelectTab(int index)
    {
        Vector3 target = selectMark.parent.InverseTransformPoint(cellList[index].transform.position);
        TweenPosition.Begin(selectMark.gameObject, slideTime, target);
        base.SelectTab(index);
    }
}
