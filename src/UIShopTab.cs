/*
 * A base shop tab: opening activates its GameObject and closing deactivates it.
 */
using UnityEngine;

public class UIShopTab : MonoBehaviour
{
    public virtual void OnOpen(params object[] obj)
    {
        gameObject.SetActive(true);
    }

    public virtual void OnClose()
    {
        gameObject.SetActive(false);
    }
}
