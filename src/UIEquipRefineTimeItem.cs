using UnityEngine;

/// <summary>
/// A choice of how many rounds to refine at once, locked below the VIP level that unlocks it.
/// </summary>
public class UIEquipRefineTimeItem : MonoBehaviour
{
    public UILabel lblVip;
    public GameObject lockObj;

    public void SetInfo(int vipLv)
    {
        bool locked = RoleDataCenter.roleInfoData.roleInfoBean.vipLv < vipLv;
        lblVip.gameObject.SetActive(locked);
        lblVip.text = "VIP" + vipLv;
        lockObj.SetActive(locked);
    }
}
