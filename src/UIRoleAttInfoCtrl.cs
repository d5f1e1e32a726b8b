/*
 * Keeps a role summary widget up to date: name, portrait, level, VIP, experience, fight power,
 * strength and energy. Start registers two data callbacks and OnDestroy removes them, so the
 * widget is refreshed whenever player info or strength/energy data arrives. The caps for
 * experience, strength and energy come from the experience template for the player's current
 * level.
 */
using UnityEngine;

public class UIRoleAttInfoCtrl : MonoBehaviour
{
    public UILabel labelName;
    public UILabel labelLevel;
    public UILabel labelExp;
    public UILabel labelStrength;
    public UILabel labelEnergy;
    public UISlider sliderExp;
    public UISlider sliderStrenght;
    public UISlider sliderEnergy;
    public UIImageCtrl roleImg;
    public UIVIPCtrl vipCtrl;

    public UILabel labelPower;

    void Start()
    {
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetExp, true);
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy, true);
    }

    void OnDestroy()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetExp);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy);
    }

    /// <summary>
    /// If no experience template exists for the level, this returns before the experience bar and
    /// the fight power label are set. Example: curExp 150 with a template exp of 600 shows
    /// "150/600" and a slider value of 0.25.
    /// </summary>
    public void SetExp(params object[] paras)
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        {
            Debug.LogError("There is no player info data");
            return;
        }

        RoleInfoBean roleInfo = RoleDataCenter.roleInfoData.roleInfoBean;
        int lv = roleInfo.lv;
        labelName.text = roleInfo.name;
        roleImg.SetImage(roleInfo.image);
        labelLevel.text = "Lv." + lv.ToString();
        vipCtrl.SetVIP(RoleDataCenter.roleInfoData.roleInfoBean.vipLv);

        PlayerExpTemplateVO templat = StaticDataCenter.GetPlayerExpTemplateVO(lv);
        if (templat == null)
            return;
        labelExp.text = string.Format("{0}/{1}", roleInfo.curExp, templat.exp);
        // The float cast keeps the division from truncating to 0.
        sliderExp.value = (float)roleInfo.curExp / templat.exp;

        labelPower.text = RoleDataCenter.roleInfoData.roleInfoBean.fightpower.ToString();
    }

    /// <summary>
    /// Needs role info for the level and strength/energy data for the values; if either is missing,
    /// an error is logged and nothing changes.
    /// </summary>
    public void SetStrengthEnergy(params object[] paras)
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        {
            Debug.LogError("There is no player info data");
            return;
        }
        if (RoleDataCenter.strengthEnergyInfo == null)
        {
            Debug.LogError("There is no player strength and energy data");
            return;
        }
        int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        PlayerExpTemplateVO templat = StaticDataCenter.GetPlayerExpTemplateVO(lv);

        if (templat == null)
            return;

        int strength = RoleDataCenter.strengthEnergyInfo.physical;
        // A value above the template cap gives a slider value above 1, for example 130 over 120
        // gives about 1.08.
        sliderStrenght.value = (float)strength / templat.physical;

        // Strength above the cap is tinted red and otherwise green; energy follows the same rule,
        // with blue for the normal case.
        if(strength > templat.physical)
        {
            labelStrength.text = string.Format("[ff0000]{0}[-] / {1}", strength, templat.physical);
        }
        else
        {
            labelStrength.text = string.Format("[44f601]{0}[-] / {1}", strength, templat.physical);
        }

        int energy = RoleDataCenter.strengthEnergyInfo.energy;
        sliderEnergy.value = (float)energy / templat.energy;

        if (energy > templat.energy)
        {
            labelEnergy.text = string.Format("[ff0000]{0}[-] / {1}", energy, templat.energy);
        }
        else
        {
            labelEnergy.text = string.Format("[23b2ff]{0} / {1}", energy, templat.energy);
        }
    }
}
