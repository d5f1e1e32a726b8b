/*
 * Fills a compact player header (name, level, VIP tag, fight power as image or text, portrait)
 * from role info each time PLAYERINFO data arrives. The level, power and portrait widgets are
 * optional and are null-checked, while labelName and labelVip are always written to. The callback
 * is registered in Start and removed in OnDestroy.
 */
using UnityEngine;

public class UIRoleInfoCtrl : MonoBehaviour
{
    public UILabel labelName;

    //等级、vip
    public UILabel labelLevel;
    public UILabel labelVip;

    //个人形象
    public UIImageCtrl imgRole;

    //玩家战力
    public ImageNumCtrl playerPower;    //图片形式的战力
    public UILabel playerPowerLabel;    //文字形式的战力

    void Start()
    {
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, ShowRoleInfo, true);
    }

    void OnEnable()
    {

    }

    public void ShowRoleInfo(params object[] paras)
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        {
            Debug.LogError("There is no player info data");
            return;
        }

        RoleInfoBean roleInfo = RoleDataCenter.roleInfoData.roleInfoBean;
        labelName.text = roleInfo.name;

        if (labelLevel != null)
            labelLevel.text = "Lv." + roleInfo.lv.ToString();

        // The VIP tag is hidden at VIP level 0 and otherwise shown as "V" plus the level, for
        // example "V5".
        if (roleInfo.vipLv > 0)
        {
            labelVip.gameObject.SetActive(true);
            labelVip.text = "V" + roleInfo.vipLv.ToString();
        }
        else
        {
            labelVip.gameObject.SetActive(false);
        }

        if (playerPower != null)
            playerPower.ShowNum(roleInfo.fightpower);

        if (playerPowerLabel != null)
            playerPowerLabel.text = roleInfo.fightpower.ToString();

        if (imgRole != null)
            imgRole.SetImage(roleInfo.image);
    }

    void OnDestroy()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, ShowRoleInfo);
    }
}
