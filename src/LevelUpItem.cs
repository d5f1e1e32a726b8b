/*
 * Shows one newly unlocked function in the level-up notice: localized name, description, unlock
 * level text and icon. An empty nameID hides the item and returns false; otherwise the item is
 * shown and the method returns true.
 */
using UnityEngine;

public class LevelUpItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblDes;
    public UILabel lblStatus;
    public UIImageCtrl functionImg;

    /// <summary>
    /// 设置升级功能信息
    /// </summary>
    public bool SetLevelUpFunctionInfo(string nameID, string desID, int openLev,  int iconID)
    {
        if (string.IsNullOrEmpty(nameID))
        {
            gameObject.SetActive(false);
            return false;
        }

        gameObject.SetActive(true);

        lblName.text = StormLocalization.Get(nameID);
        lblDes.text = StormLocalization.Get(desID);
        lblStatus.text = string.Format(StormLocalization.Get("fb_openLevel"), openLev); ;

        // Green only when the unlock level equals the role's current level; any other level is
        // red.
        if (openLev == RoleDataCenter.roleInfoData.roleInfoBean.lv)
        {
            lblStatus.color = Color.green;
        }
        else
        {
            lblStatus.color = Color.red;
        }

        functionImg.SetImage(iconID);

        return true;
    }
}
