/*
 * Grid row for one saved account name. SetInfo takes the name from the item data and shows it, cut
 * to 12 characters plus an ellipsis when it has 13 or more. The delete button forwards this row to
 * the grid's handler object as OnDeleteOneItem.
 */
using UnityEngine;

public class UIItemChooseAccount: UISuperGridItemCtrl
{
    public UILabel lblAccountName;
    public UIButton btnDelete;

    [HideInInspector]
    public string accountName;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // The item data must be a string, or the cast throws.
        accountName = (string)data.mDataBase;
		//Names of 13 or more characters are shortened for display.
		if(accountName.Length >= 13)
		{
			lblAccountName.text = accountName.Substring(0,12)+"...";
		}
		else
		{
			lblAccountName.text = accountName;
		}			
    }

    public void OnBtnDeleteClick()
    {
        if (handleObject != null)
        {
            handleObject.SendMessage("OnDeleteOneItem", this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
