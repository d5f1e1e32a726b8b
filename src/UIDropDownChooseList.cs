/*
 * Account drop-down that fills a grid from LoginManager.everLoginAccountLst, shows it with a scale
 * tween and flips an arrow sprite between down and up. Selecting an item writes its name into the
 * input and collapses the list. Deleting an item removes it from the remembered accounts and saved
 * login data, then rebuilds the grid. Items reach these handlers by method name, so
 * SelectedOneItem and OnDeleteOneItem must keep their names.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDropDownChooseList : MonoBehaviour
{
    public UIInput inputAccount;
    public UISprite spriteArrow;
    public UISuperGrid gridDownList;
    public GameObject prefabDownItem;
    public TweenScale tweenGridScale;
    private EmArrowStatus arrowDirectionStatus = EmArrowStatus.Down;

    public EmArrowStatus ArrowDirectionStatus
    {
        get
        {
            return arrowDirectionStatus;
        }

        set
        {
            // The arrow turns 180 degrees only when the quaternion x component is exactly 0 or 1,
            // so setting the same direction twice does not flip it again. Setting Down on an arrow
            // at x 0 turns it to x 1, and Up turns it back.
            arrowDirectionStatus = value;
            if (arrowDirectionStatus == EmArrowStatus.Down)
            {
                if (spriteArrow.transform.localRotation.x == 0)
                {
                    spriteArrow.transform.Rotate(new Vector3(180f, 0, 0));
                }
            }
            else
            {
                if (spriteArrow.transform.localRotation.x == 1)
                {
                    spriteArrow.transform.Rotate(new Vector3(-180f, 0, 0));
                }
            }
        }
    }

    public void RefreshItemList(bool isRePosition)
    {
        gridDownList.SetInfoList<string>(LoginManager.everLoginAccountLst, prefabDownItem, false, isRePosition);

        // Registers SelectedOneItem on this object, by name, as the item click handler.
        gridDownList.SetCallBackFunction(gameObject, "SelectedOneItem", true);
    }

    void SelectedOneItem(UIItemChooseAccount accountItem)
    {
        inputAccount.value = accountItem.accountName;
        OnArrowUpClicked();
    }

    void OnDeleteOneItem(UIItemChooseAccount accountItem)
    {
        if (LoginManager.everLoginAccountLst.Contains(accountItem.accountName))
        {
            // Deleting the current saved login account also clears its stored password and saves
            // the prefs.
            if (LoginManager.loginAccount == accountItem.accountName)
            {
                LoginManager.loginAccount = string.Empty;
                LoginManager.loginPassword = string.Empty;
                LoginManager.SavePlayerPrefs();
            }

            LoginManager.everLoginAccountLst.Remove(accountItem.accountName);
            LoginManager.SaveEverLoginAccountColPrefs();
        }

        // If the input showed the deleted name, it falls back to the first remaining account, or
        // empty.
        if (inputAccount.value == accountItem.accountName)
        {
            if (LoginManager.everLoginAccountLst.Count != 0)
            {
                inputAccount.value = LoginManager.everLoginAccountLst[0];
            }
            else
            {
                inputAccount.value = string.Empty;
            }
        }

        RefreshItemList(false);
    }

    public void OnArrowDownClicked()
    {
        // Down opens the list and rebuilds it with repositioning; Up closes it.
        if (ArrowDirectionStatus == EmArrowStatus.Down)
        {
            ArrowDirectionStatus = EmArrowStatus.Up;

            RefreshItemList(true);
            tweenGridScale.PlayForward();

        }
        else
        {
            OnArrowUpClicked();
        }
    }

    public void OnArrowUpClicked()
    {
        tweenGridScale.PlayReverse();
        ArrowDirectionStatus = EmArrowStatus.Down;
    }
}
