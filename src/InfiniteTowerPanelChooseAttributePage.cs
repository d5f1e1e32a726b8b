/*
 * Shows the bonus attributes offered after a floor and sends the chosen one to the server. SetData
 * binds up to itemCtrlArray.Length entries to the item controls and records each one's index.
 * OnAttributeClicked looks the attribute up by that index and checks its star cost. The close
 * button also runs any pending InfiniteTowerDataCenter.ExpandInfoFunc that the main panel held
 * back.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfiniteTowerPanelChooseAttributePage : MonoBehaviour
{
    public UILabel availableStars;
    public GameObject tip1;
    public UILabel tip2;
    public ChooseAttributeItemCtrl[] itemCtrlArray;

    private List<AddAtt> attList;

    public void SetData(List<AddAtt> _attList)
    {
        attList = _attList;

        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;
        // When no stars are available, tip2 replaces the star count and every shown attribute's
        // cost is set to 0. The existing note describes this as a success without a star upgrade.
        bool isSuccessHasNoStar = climbInfo.currentstar == 0;
        tip1.SetActive(!isSuccessHasNoStar);
        tip2.gameObject.SetActive(isSuccessHasNoStar);

        if (!isSuccessHasNoStar)
        {
            availableStars.text = climbInfo.currentstar.ToString();
        }
        for (int i = 0; i < itemCtrlArray.Length && i < attList.Count; i++)
        {
            ChooseAttributeItemCtrl itemCtrl = itemCtrlArray[i];
            if (itemCtrl.msgReceiver == null)
            {
                // An item control with no receiver set gets this page's object as its receiver.
                itemCtrl.msgReceiver = gameObject;
            }
            itemCtrl.SetData(attList[i]);
            // The index lets OnAttributeClicked find the matching attList entry.
            itemCtrl.index = i;

            if (isSuccessHasNoStar)  // 如果是成功 但没有升级星级 属性全不需要用星星解锁
            {
                itemCtrl.needStars = 0;
            }
        }
    }

    public void OnCloseBtnClicked()
    {
        gameObject.SetActive(false);
        if (InfiniteTowerDataCenter.ExpandInfoFunc != null)
        {
            InfiniteTowerDataCenter.ExpandInfoFunc();
        }
        
    }

    public void OnAttributeClicked(ChooseAttributeItemCtrl ctrl)
    {
        if (attList.Count > ctrl.index)
        {
            // Compares the item's star cost with the stars currently available. The selection is
            // sent and the page is hidden. Insufficient stars only show a tip.
            if (ctrl.needStars <= InfiniteTowerDataCenter.climbInfo.currentstar)
            {
                ClimbCGMessage.CG_Select_Att(attList[ctrl.index].attid);
                gameObject.SetActive(false);
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientItem"));
            }
        }
        else
        {
            Debug.LogError("no attribute data");
        }
    }
}
